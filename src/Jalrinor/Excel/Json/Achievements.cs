/*
 * Plain record of three strings: an achievement key, name and icon.
 */
namespace Jalrinor.Excel.Json
{
    public class Achievements
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
    }
}
