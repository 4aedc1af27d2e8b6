/*
 * Plain record pairing a UID string with an integer count.
 */
namespace Jalrinor.Excel.Json
{
    public class Remaining
    {
        public string UID;
        public int Count;
    }
}
