/*
 * Static wrapper over one shared Random whose bounded Next overloads include the upper bound, plus
 * ChangeNumber for picking a different value in a range.
 */
using System;
namespace GauntletFramework
{
    static public class Rand
    {
        static private Random Random = new Random();

        static public Int32 Next()
        {
            return Random.Next();
        }

        static public Int32 Next(Int32 maxValue)
        {
            // maxValue is made inclusive: Next(6) returns 0 to 6.
            return Random.Next(maxValue + 1);
        }

        static public Int32 Next(Int32 minValue, Int32 maxValue)
        {
            return Random.Next(minValue, maxValue + 1);
        }

        static public void NextBytes(byte[] buffer)
        {
            Random.NextBytes(buffer);
        }

        static public Double NextDouble()
        {
            return Random.NextDouble();
        }

        //Works like next but requires a ref to work
        static public void ChangeNumber(ref Int32 Number, Int32 minValue, Int32 maxValue)
        {
            // A single-value or reversed range just sets Number to minValue.
            if(minValue >= maxValue)
            {
                Number = minValue;
                return;
            }
            
            int i = 0;
            int NewNumber = Number;
            // Up to 20 draws for a value different from Number; if every draw matches, Number is
            // left unchanged.
            while(NewNumber == Number && i < 20)
            {
                NewNumber = Next(minValue,maxValue);
                i++;
            }
            
            Number = NewNumber;
        }
    }
}
