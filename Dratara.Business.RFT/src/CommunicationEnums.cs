namespace Dratara.Business.RFT
{
    #region Enums

    /// <summary>Enum to represent valid values for BautRate field</summary>
    public enum BautRate
    {
        /// <summary>9600 bauts per second</summary>
        BR9600 = 8,

        /// <summary>14400 bauts per second</summary>
        BR14400 = 12,

        /// <summary>19200 bauts per second</summary>
        BR19200 = 16,

        /// <summary>38400 bauts per second</summary>
        BR38400 = 32
    }

    /// <summary>Enum to represent valid values for CommunicationProtocol field</summary>
    public enum CommunicationProtocol
    {
        /// <summary>RACS0</summary>
        RACSID0 = 0x00,

        /// <summary>RACS1</summary>
        RACSID1 = 0x01,

        /// <summary>RACS2</summary>
        RACSID2 = 0x02,

        /// <summary>RACS3</summary>
        RACSID3 = 0x03,

        /// <summary>Wiegand 26</summary>
        Wiegand26 = 0x40,

        /// <summary>Wiegand 34</summary>
        Wiegand34 = 0x48,

        /// <summary>Wiegand 42</summary>
        Wiegand42 = 0x50,

        /// <summary>Wiegand 66</summary>
        Wiegand66 = 0x58,

        /// <summary>Wiegand 32</summary>
        Wiegand32NP = 0x60,

        /// <summary>Wiegand 32 reversed</summary>
        Wiegand32REV = 0x68
    }

    /// <summary>Enum to represent valid values for ConfigurationProtocol field</summary>
    public enum ConfigurationProtocol
    {
        /// <summary>RS485</summary>
        RS485 = 0x00,

        /// <summary>UDP</summary>
        UDP = 0x01
    }

    /// <summary>Enum to represent valid values for InputFunction field</summary>
    public enum InputFunction
    {
        /// <summary>None</summary>
        None = 0x00,

        /// <summary>LedStatus</summary>
        LedStatus = 0x01,

        /// <summary>LedOpen</summary>
        LedOpen = 0x02,

        /// <summary>LedSystem</summary>
        LedSystem = 0x03,

        /// <summary>Buzzer</summary>
        Buzzer = 0x04,

        /// <summary>CardEnable</summary>
        CardEnable = 0x05
    }

    /// <summary>Enum to represent valid values for KeyType field</summary>
    public enum KeyType
    {
        /// <summary>KeyA</summary>
        KeyA = 0x00,

        /// <summary>KeyB</summary>
        KeyB = 0x01
    }

    /// <summary>Enum to represent valid values for MifareCardFormat field</summary>
    public enum MifareCardFormat
    {
        /// <summary>Hex</summary>
        Hex = 0x00,

        /// <summary>Ascii</summary>
        Ascii = 0x01
    }

    /// <summary>Enum to represent valid values for WiegandOption field</summary>
    public enum WiegandOption
    {
        /// <summary>Off</summary>
        Off = 0x00,

        /// <summary>On</summary>
        On = 0x01,

        /// <summary>FingerShort</summary>
        FingerShort = 0x02,

        /// <summary>FingerLong</summary>
        FingerLong = 0x03,

        /// <summary>UserShort</summary>
        UserShort = 0x04,

        /// <summary>UserLong</summary>
        UserLong = 0x05
    }

    /// <summary>Mode</summary>
    public enum IdentityMode
    {
        /// <summary>Faster but less secure</summary>
        OneFromN = 0x00,

        /// <summary>Slower but more secure</summary>
        OneFromOne = 0x01
    }

    #endregion
}
