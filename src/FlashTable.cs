/*
 * Holds fifteen single-byte values for a flash table, each behind a get/set property that stores
 * and returns the byte unchanged, with no validation, conversion or links between fields. Callers
 * fill and read the values one by one, in any order.
 */
namespace DotNetLegacyFlashProgrammer
{
    /// <summary>
    /// There is no constructor, so every field starts at 0 until a caller sets it.
    /// </summary>
    public class FlashTable
    {
        private byte _IdNumber;
        private byte _Th0Reload;
        private byte _WatchDogPin;
        private byte _P3Info;
        private byte _P1Info;
        private byte _LastByteHigh;
        private byte _LastByteLow;
        private byte _BaudRateHigh;
        private byte _BaudRateLow;
        private byte _Unused1;
        private byte _ComputerBaud;
        private byte _Unused2;
        private byte _Unused3;
        /// <summary>
        /// The checksum adder and checksum are only stored; nothing in this class computes or
        /// verifies them from the other bytes.
        /// </summary>
        private byte _CheckSumAdder;
        private byte _CheckSum;

        /// <summary>
        /// This is the only property with a Description attribute, so component-model tools such as
        /// property grids show text for this one alone.
        /// </summary>
        [System.ComponentModel.Description("Id number of the flash file")]
        public byte IdNumber
        {
            get { return _IdNumber; }
            set { _IdNumber = value; }
        }

        public byte Th0Reload
        {
            get { return _Th0Reload; }
            set { _Th0Reload = value; }
        }

        public byte WatchDogPin
        {
            get { return _WatchDogPin; }
            set { _WatchDogPin = value; }
        }

        public byte P3Info
        {
            get { return _P3Info; }
            set { _P3Info = value; }
        }

        public byte P1Info
        {
            get { return _P1Info; }
            set { _P1Info = value; }
        }

        /// <summary>
        /// The high and low bytes are kept apart and never combined here; a caller wanting one
        /// 16-bit value must join them, e.g. high 0x12 and low 0x34 give 0x1234.
        /// </summary>
        public byte LastByteHigh
        {
            get { return _LastByteHigh; }
            set { _LastByteHigh = value; }
        }

        public byte LastByteLow
        {
            get { return _LastByteLow; }
            set { _LastByteLow = value; }
        }

        /// <summary>
        /// The property name is spelled BuadRateHigh, while its field is _BaudRateHigh; callers
        /// must use the property name exactly as it stands.
        /// </summary>
        public byte BuadRateHigh
        {
            get { return _BaudRateHigh; }
            set { _BaudRateHigh = value; }
        }

        public byte BaudRateLow
        {
            get { return _BaudRateLow; }
            set { _BaudRateLow = value; }
        }

        public byte Unused1
        {
            get { return _Unused1; }
            set { _Unused1 = value; }
        }

        public byte ComputerBaud
        {
            get { return _ComputerBaud; }
            set { _ComputerBaud = value; }
        }

        public byte Unused2
        {
            get { return _Unused2; }
            set { _Unused2 = value; }
        }

        public byte Unused3
        {
            get { return _Unused3; }
            set { _Unused3 = value; }
        }

        /// <summary>
        /// The setter takes any byte from 0 to 255 and applies no checks.
        /// </summary>
        public byte CheckSumAdder
        {
            get { return _CheckSumAdder; }
            set { _CheckSumAdder = value; }
        }

        public byte CheckSum
        {
            get { return _CheckSum; }
            set { _CheckSum = value; }
        }


    }
}
