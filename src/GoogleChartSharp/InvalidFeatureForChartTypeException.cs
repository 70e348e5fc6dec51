/*
 * Exception type adding nothing beyond a parameterless base Exception constructor.
 */
using System;

namespace GoogleChartSharp
{
    public class InvalidFeatureForChartTypeException : Exception
    {
        public InvalidFeatureForChartTypeException()
            : base()
        {
        }
    }
}
