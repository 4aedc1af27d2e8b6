/*
 * Plain record pairing a count of bucks with a price in dollars.
 */
namespace Jalrinor.Excel.Json
{
    public class Bucks
    {
        public int Count { get; set; }
        public float PriceDollars { get; set; }
    }
}
