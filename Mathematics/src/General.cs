using System;

namespace Mathematics
{
    /// <summary>
    /// Stateless radian/degree conversions. Results are never wrapped into a range:
    /// GetDegrees(3*Math.PI) returns 540, and NaN or infinity pass straight through.
    /// </summary>
    public class General
    {
        /// <summary>
        /// Converts radians into degrees.
        /// </summary>
        /// <param name="dRad">Value in radians.</param>
        /// <returns>Value in degrees.</returns>
        /// <example><c>double dResult = Mathematics.General.GetDegrees(Math.PI/2.0);</c> 
        /// This returns 90 (degrees).</example>
        public static double GetDegrees(double dRad) => 180 * dRad / (Math.PI);

        /// <summary>
        /// Converts degrees into radians.
        /// </summary>
        /// <param name="dDegrees">Value in degrees.</param>
        /// <returns>Value in radians.</returns>
        /// <example>
        /// <c>double dResult = Mathematics.General.GetRadian(90.0);</c> 
        /// This returns Math.PI/2.
        /// </example>
        public static double GetRadian(double dDegrees) => (dDegrees * Math.PI)/180.0;
    }
}
