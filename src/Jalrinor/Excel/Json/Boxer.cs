/*
 * Plain record holding only whether a boxer is locked.
 */
namespace Jalrinor.Excel.Json
{
    public class Boxer
    {
        public bool Locked;
    }
}
