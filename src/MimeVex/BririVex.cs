using UnityEngine;

namespace MimeVex
{
    /// <summary>
    /// a simple wrapper around unity's accelerometer.
    /// To be used just like a static class like UnityEngine.Input, but provides low-pass filter and calibration abilities
    /// </summary>
    public static class BririVex
    {
        // calibration
        private static float	CaliberationX		= 0f;
        private static float	CaliberationY		= 0f;
        private static float	CaliberationZ		= 0f;
		// low-pass filter
		private static float	AccelerometerUpdateInterval = 0.01f;
		private static float	LowPassKernelWidthInSeconds = 0.1f;
        /// <summary>
        /// This is shared filter state. Every read of x, y or z blends it again, so reading all
        /// three in one frame advances the filter three times.
        /// </summary>
        private static Vector3  lowPassValue    = Vector3.zero;

        /**
         * the x value of the accelerometer read from the accelerometer, passed in a low-pass filter and calibartion is applied
         */
		public static float x
        {
            get
            {
                // With the defaults the factor is 0.01 / 0.1 = 0.1. Lerp takes this as the weight
                // toward the new sample, so each read moves a tenth of the way to it.
                float	lowPassFilterFactor	= AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
                // Filters the whole vector even though only one component is returned, so the next
                // read of another axis starts from this blended value.
                lowPassValue	                = Vector3.Lerp( lowPassValue, Input.acceleration, lowPassFilterFactor );
                return lowPassValue.x + CaliberationX;
            }
        }

        /**
         * the y value of the accelerometer read from the accelerometer, passed in a low-pass filter and calibartion is applied
         */
        public static float y
        {
            get
            {
                float	lowPassFilterFactor	= AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
                lowPassValue	                = Vector3.Lerp( lowPassValue, Input.acceleration, lowPassFilterFactor );
                return lowPassValue.y + CaliberationY;
            }
        }

        /**
         * the z value of the accelerometer read from the accelerometer, passed in a low-pass filter and calibartion is applied
         */
        public static float z
        {
            get
            {
                float	lowPassFilterFactor	= AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
                lowPassValue	                = Vector3.Lerp( lowPassValue, Input.acceleration, lowPassFilterFactor );
                return lowPassValue.z + CaliberationZ;
            }
        }

        /**
         * the x value of the accelerometer read from the accelerometer, calibartion is applied
         */
        public static float rawX
        {
            get
            {
                // Unfiltered reading. It does not touch lowPassValue, so raw reads never disturb
                // the filtered axes.
                return Input.acceleration.x + CaliberationX;
            }
        }

        /**
         * the y value of the accelerometer read from the accelerometer, calibartion is applied
         */
        public static float rawY
        {
            get
            {
                return Input.acceleration.y + CaliberationY;
            }
        }

        /**
         * the z value of the accelerometer read from the accelerometer, calibartion is applied
         */
        public static float rawZ
        {
            get
            {
                return Input.acceleration.z + CaliberationZ;
            }
        }

        /**
         * calibrates the accelerometer on the current direction and position of the device. Call it once before starting up your
         * game and make sure you call it when the device is held steady so as it does not end up wrongly calibrating
         */
        public static void Caliberate()
        {
            // Stores the negated current reading as the offset, so a steady device reads zero on x,
            // y and z right after calibration.
            CaliberationX       = -Input.acceleration.x;
            CaliberationY       = -Input.acceleration.y;
            CaliberationZ       = -Input.acceleration.z;
        }
    }
}
