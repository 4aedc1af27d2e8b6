/*
 * Plain record pairing a count of coins with a price in dollars.
 */
namespace Jalrinor.Excel.Json
{
    public class Coins
    {
        public int Count { get; set; }
        public float PriceDollars { get; set; }
    }
}
