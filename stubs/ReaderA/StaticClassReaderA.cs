// Stand-in for the HF reader's SDK (ReaderA.dll) and the reader behind it: the real DLL and reader
// are not to be had here. It keeps a simulated reader in memory, with two tags of 28 blocks each,
// and answers the calls the form makes from that state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReaderA
{
    public enum ParameterErrors
    {
        SUCCESS = 0x00,
        PARAMETER_ERROR = 0x02,
        NO_TAG = 0x0E,
        TAG_ERROR = 0x0F,
        ME_ONE_BLOCK_NO_LOCK = 0x13,
        COMMUNICATION_ERROR = 0x30
    }

    public static class StaticClassReaderA
    {
        private class Tag
        {
            public byte[] UID;
            public byte[,] Blocks = new byte[28, 32];
            public bool[] Locked = new bool[28];
        }

        private static readonly List<int> openHandles = new List<int>();
        private static readonly Tag[] tags =
        {
            new Tag { UID = new byte[] { 0xE0, 0x04, 0x01, 0x00, 0x12, 0x34, 0x56, 0x78 } },
            new Tag { UID = new byte[] { 0xE0, 0x04, 0x01, 0x00, 0x87, 0x65, 0x43, 0x21 } }
        };
        private static byte parseMode = 0x10;
        private static byte power = 39;
        /// <summary>
        /// The temperature is fixed at 25 here and nothing changes it, so GetPwr never sets its
        /// 0x80 alarm bit, unlike a real reader, which reports what it measures.
        /// </summary>
        private static byte temperature = 25;
        private static byte scan = 0x00;
        /// <summary>
        /// The antenna status is fixed at 0 here, whatever antenna is attached.
        /// </summary>
        private static byte antennaStatus = 0x00;

        /// <summary>
        /// Port, Baud and ComAdr are ignored and no serial port or device is opened, so this never
        /// fails; opening a real port that is absent fails. Each call adds a new handle (1, 2, 3,
        /// ...), and nothing closes one.
        /// </summary>
        public static int OpenComPort(byte Port, byte Baud, ref byte ComAdr, ref int PortHandle)
        {
            PortHandle = openHandles.Count + 1;
            openHandles.Add(PortHandle);
            return (int)ParameterErrors.SUCCESS;
        }

        // A call on a handle that is not open gets the communication error.
        private static int Check(int PortHandle)
        {
            return openHandles.Contains(PortHandle) ? (int)ParameterErrors.SUCCESS : (int)ParameterErrors.COMMUNICATION_ERROR;
        }

        // No tag when none answers the call.
        private static int Check(int PortHandle, Tag tag)
        {
            return Check(PortHandle) != 0 ? Check(PortHandle) : tag == null ? (int)ParameterErrors.NO_TAG : (int)ParameterErrors.SUCCESS;
        }

        // State bit 0x01 set: the first tag; clear: the tag whose UID is given.
        private static Tag Find(byte State, byte[] UID)
        {
            if ((State & 0x01) != 0)
                return tags[0];
            foreach (Tag tag in tags)
                if (UID != null && tag.UID.SequenceEqual(UID))
                    return tag;
            return null;
        }

        public static int Inventory(ref byte ComAdr, byte[] UIDs, ref byte CardNum, int PortHandle)
        {
            if (Check(PortHandle) != 0)
                return Check(PortHandle);
            for (int i = 0; i < tags.Length; i++)
                Array.Copy(tags[i].UID, 0, UIDs, i * 8, 8);
            CardNum = (byte)tags.Length;
            return (int)ParameterErrors.SUCCESS;
        }

        // Each block comes back as one lock-status byte and then as many data bytes as the
        // buffer holds per block.
        public static int CustomizedReadMultipleBlock(ref byte ComAdr, ref byte State, byte[] UID, byte StartBlock, byte BlockNum, byte[] Data, ref byte ErrorCode, int PortHandle)
        {
            Tag tag = Find(State, UID);
            if (Check(PortHandle, tag) != 0)
                return Check(PortHandle, tag);
            int size = Data.Length / BlockNum - 1;
            for (int b = 0; b < BlockNum; b++)
            {
                Data[b * (size + 1)] = (byte)(tag.Locked[StartBlock + b] ? 1 : 0);
                for (int i = 0; i < size; i++)
                    Data[b * (size + 1) + 1 + i] = tag.Blocks[StartBlock + b, i];
            }
            return (int)ParameterErrors.SUCCESS;
        }

        public static int CustomizedWriteSingleBlock(ref byte ComAdr, ref byte State, byte[] UID, byte BlockNum, byte[] Data, byte BlockSize, ref byte ErrorCode, int PortHandle)
        {
            Tag tag = Find(State, UID);
            if (Check(PortHandle, tag) != 0)
                return Check(PortHandle, tag);
            if (tag.Locked[BlockNum])
            {
                ErrorCode = 0x12;
                return (int)ParameterErrors.TAG_ERROR;
            }
            for (int i = 0; i < BlockSize; i++)
                tag.Blocks[BlockNum, i] = Data[i];
            return (int)ParameterErrors.SUCCESS;
        }

        // The block size is (bits 4-6 of the state + 1) * 4 bytes.
        public static int WriteMultipleBlock(ref byte ComAdr, ref byte State, byte[] UID, byte BeginBlock, byte BlockNum, byte[] Data, ref byte Err, int PortHandle)
        {
            Tag tag = Find(State, UID);
            if (Check(PortHandle, tag) != 0)
                return Check(PortHandle, tag);
            int size = (((State >> 4) & 0x07) + 1) * 4;
            if (Data.Length != size * BlockNum)
                return (int)ParameterErrors.PARAMETER_ERROR;
            for (int b = BeginBlock; b < BeginBlock + BlockNum; b++)
            {
                if (tag.Locked[b])
                {
                    Err = (byte)b;
                    return (int)ParameterErrors.ME_ONE_BLOCK_NO_LOCK;
                }
                for (int i = 0; i < size; i++)
                    tag.Blocks[b, i] = Data[(b - BeginBlock) * size + i];
            }
            return (int)ParameterErrors.SUCCESS;
        }

        public static int LockMultipleBlock(ref byte ComAdr, ref byte State, byte[] UID, byte BeginBlock, byte BlockNum, ref byte Err, int PortHandle)
        {
            Tag tag = Find(State, UID);
            if (Check(PortHandle, tag) != 0)
                return Check(PortHandle, tag);
            for (int b = BeginBlock; b < BeginBlock + BlockNum; b++)
            {
                if (tag.Locked[b])
                {
                    Err = (byte)b;
                    return (int)ParameterErrors.ME_ONE_BLOCK_NO_LOCK;
                }
                tag.Locked[b] = true;
            }
            return (int)ParameterErrors.SUCCESS;
        }

        public static int GetParseMode(ref byte ComAdr, ref byte ParseMode, int PortHandle)
        {
            if (Check(PortHandle) == 0)
                ParseMode = parseMode;
            return Check(PortHandle);
        }

        public static int SetParseMode(ref byte ComAdr, ref byte ParseMode, int PortHandle)
        {
            if (Check(PortHandle) == 0)
                parseMode = ParseMode;
            return Check(PortHandle);
        }

        // Power by index, 0 to 39.
        public static int SetPwr(ref byte ComAdr, ref byte Index, int PortHandle)
        {
            return SetPower(Index, 39, PortHandle);
        }

        // Power by value, 0 to 99.
        public static int SetPwrByValue(ref byte ComAdr, ref byte Pwr, int PortHandle)
        {
            return SetPower(Pwr, 99, PortHandle);
        }

        private static int SetPower(byte value, byte max, int PortHandle)
        {
            if (Check(PortHandle) != 0 || value > max)
                return Check(PortHandle) != 0 ? Check(PortHandle) : (int)ParameterErrors.PARAMETER_ERROR;
            power = value;
            return (int)ParameterErrors.SUCCESS;
        }

        // The power in the low 7 bits, bit 0x80 the over-temperature alarm.
        public static int GetPwr(ref byte ComAdr, ref byte Pwr, ref byte TempCentigrade, int PortHandle)
        {
            if (Check(PortHandle) == 0)
            {
                Pwr = (byte)(power | (temperature > 70 ? 0x80 : 0x00));
                TempCentigrade = temperature;
            }
            return Check(PortHandle);
        }

        /// <summary>
        /// Only the flag is stored; no tags are scanned or reported while it is set.
        /// </summary>
        public static int SyncScan(ref byte ComAdr, byte EnableScan, int PortHandle)
        {
            if (Check(PortHandle) == 0)
                scan = EnableScan;
            return Check(PortHandle);
        }

        public static int CheckAntenna(ref byte ComAdr, ref byte AntennaStatus, int PortHandle)
        {
            if (Check(PortHandle) == 0)
                AntennaStatus = antennaStatus;
            return Check(PortHandle);
        }
    }
}
