/*
 * Sends a firmware image held as Intel HEX text to a device over a serial port. Go parses the HEX
 * records into a HEXProgram, has it build its image, then opens the port and streams the image in
 * packets sized by the device. Each step waits for single-character replies from the device. The
 * public Stop flag, polled by the parsing, waiting and sending loops, ends the run early. The
 * outcome is left in TheMessage and IsError, and progress percentages go to Parent.
 */
using HexAndEnablersLib;
using System;
using System.IO;
using System.IO.Ports;

namespace RaldeVex
{
    internal class Updater
    {
        HEXProgram Prog;
        SerialPort SerialPort;
        string COMPort;
        readonly byte[] Data;
        readonly uint Signature;
        FirmwareUpdate Parent;
        /// <summary>
        /// Polled by ProcessHex, WaitFor and the packet loop; once it is set, any current wait
        /// fails and the completion byte is not sent.
        /// </summary>
        public bool Stop;

        public string TheMessage;
        public bool IsError;

        /// <summary>
        /// Keeps only the latest message; each call overwrites the previous one, diagnostics
        /// included.
        /// </summary>
        private void Message(string m, bool isError)
        {
            TheMessage = m;
            IsError = isError;
        }

        public Updater(FirmwareUpdate parent, string comPort, byte[] data, uint signature)
        {
            Parent = parent;
            // Fixed at 115200 baud, 8 data bits, no parity and one stop bit; the port name is set
            // only when sending.
            SerialPort = new SerialPort
            {
                BaudRate = 115200,
                Parity = Parity.None,
                DataBits = 8,
                StopBits = StopBits.One
            };
            COMPort = comPort;
            Data = data;
            Signature = signature;
        }

        /// <summary>
        /// Order matters here: the packet loop reads Prog.Image, so the image is built before
        /// SendViaSerial runs. On false, the reason is in TheMessage.
        /// </summary>
        public bool Go()
        {
            TheMessage = "";
            IsError = false;

            ProcessHex(Signature, Data);
            DumpBlocks();
            Prog.CreateImage_B();

            return SendViaSerial(COMPort);
        }

        bool SendViaSerial(string port)
        {
            // Closing first lets the port name change, which SerialPort does not allow while the
            // port is open.
            if (SerialPort.IsOpen)
            {
                SerialPort.Close();
            }
            SerialPort.PortName = port;
            try
            {
                SerialPort.Open();
            }
            catch (Exception x)
            {
                Message("Failed: Opening serial port\n" + x.Message + "\n" + x.StackTrace, true);
                return false;
            }
            bool ok;
            try
            {
                ok = DoSerialSend();
            }
            catch (Exception x)
            {
                // A read or write that times out or fails ends the update here, and the port is
                // still closed below.
                Message("Failed: Sending\n" + x.Message + "\n" + x.StackTrace, true);
                ok = false;
            }
            SerialPort.Close();
            return ok;
        }

        enum WaitResult { OK, Error, TimeoutFromDevice }

        /// <summary>
        /// Reads bytes until c arrives and skips any others, for at most 15 seconds or until Stop
        /// is set. A single read may block for 10 seconds and throws on timeout, so a silent device
        /// fails after about 10 seconds. The characters '!', '*' and 'T' are checked first, so they
        /// can never be awaited as c.
        /// </summary>
        private WaitResult WaitFor(char c)
        {
            DateTime start = DateTime.Now;

            const int ReadTimeoutInMillisecs = 10000;
            SerialPort.ReadTimeout = ReadTimeoutInMillisecs;

            // 15 seconds timeout
            while ((DateTime.Now.Subtract(start).TotalSeconds < 15) && !Stop)
            {
                try
                {
                    int ch = SerialPort.ReadByte();

                    if (ch == -1)
                    {
                        Message("Failed: Stream ended", true);
                        return WaitResult.Error;
                    }
                    if (ch == '!')
                    {
                        string s = SerialPort.ReadLine();
                        Message("Failed: Device error: " + s, true);
                        return WaitResult.Error;
                    }
                    if (ch == '*')
                    {
                        string s = SerialPort.ReadLine();
                        // A diagnostic line is recorded but waiting continues; if the wait then
                        // succeeds, a later message can replace it.
                        Message("Diagnostic: " + s, true);
                    }
                    if (ch == 'T')
                    {
                        // Reported by the device itself; the packet loop then resends the current
                        // packet.
                        return WaitResult.TimeoutFromDevice;
                    }
                    if (ch == c)
                    {
                        return WaitResult.OK;
                    }
                }
                catch (Exception x)
                {
                    Message("Failed: Waiting for response \"" + c.ToString() + "\"\n" + x.Message + "\n" + x.StackTrace, true);
                    return WaitResult.Error;
                }
            }
            Message("Failed: Timed out", true);
            return WaitResult.Error;
        }

        private bool DoSerialSend()
        {
            // Handshake: after this command the device answers '^', then sends the maximum packet
            // size as two bytes, high byte first.
            SendLine("_firmware32");

            if (WaitFor('^') != WaitResult.OK)
            {
                return false;
            }

            // get packet size

            int packetSize = (SerialPort.ReadByte() << 8) | SerialPort.ReadByte();

            // SR22V is max 512
            if (packetSize > 512)
            {
                packetSize = 512;
            }

            int imageSize = Prog.Image.Length;
            int inOffset = 0;

            // Each packet is the byte 1 plus a big-endian length, then a wait for '%', then the
            // data, then a wait for '@'. Example: a 1300-byte image with a 512 limit goes as 512,
            // 512 and 276 bytes (header 1, 1, 20), reporting 39, 78 and 100 percent.
            while ((imageSize > 0) && !Stop)
            {
                int num = Math.Min(packetSize, imageSize);

                if (num > 4096)
                {
                    num = 4096;
                }

                byte[] send = new byte[3];

                send[0] = 1;
                send[1] = (byte)(num >> 8);
                send[2] = (byte)(num & 255);

                SerialPort.Write(send, 0, 3);

                WaitResult wr = WaitFor('%');

                // Offset and remaining size advance only after '@', so continue resends the same
                // packet, starting from its header.
                if (wr == WaitResult.TimeoutFromDevice)
                {
                    continue;
                }
                else if(wr != WaitResult.OK)
                {
                    return false;
                }

                // transmit the markup
                SerialPort.Write(Prog.Image, inOffset, num);

                // wait for reply
                wr = WaitFor('@');
                if (wr == WaitResult.TimeoutFromDevice)
                {
                    continue;
                }
                else if (wr != WaitResult.OK)
                {
                    return false;
                }

                // next...

                inOffset += num;
                imageSize -= num;

                // Integer division truncates, so the percentage reaches 100 only on the last
                // packet.
                Int32 percent = (100 * inOffset) / Prog.Image.Length;
                if (percent > 100) percent = 100;
                Parent.Invoke(Parent.UpdatePercent, percent);
            }

            // Stopped before every packet was confirmed: the completion byte would make the
            // device take a partial image, so it is not sent.
            if (imageSize > 0)
            {
                Message("Failed: Stopped", true);
                return false;
            }

            Parent.Invoke(Parent.UpdatePercent, 100);
            Parent.UpdatePercent(100);

            // transmit firmware checksum etc
            byte[] complete = new byte[] { 2 };
            // A single byte of value 2 ends the transfer, and success needs '$' in reply.
            SerialPort.Write(complete, 0, 1);

            if (WaitFor('$') != WaitResult.OK)
            {
                return false;
            }

            Message("Update data sent.  Please wait 10 seconds for the Quad Sensor MF isoPod to reprogram and restart itself.", false);
            return true;
        }

        private void SendLine(string text)
        {
            SerialPort.WriteLine(text);
        }

        /// <summary>
        /// Reads records until an end-of-file record (type 1). Type 4 sets the upper 16 address
        /// bits for the data records that follow. Types 2, 3 and 5 are skipped. Lines not starting
        /// with ':', empty ones included, are ignored.
        /// </summary>
        private void ProcessHex(uint sig, byte[] rawdata)
        {
            // A new HEXProgram is made on each call, so repeated Go calls do not mix images.
            Prog = new HEXProgram(sig);

            Stream stream = new MemoryStream(rawdata);
            StreamReader reader = new StreamReader(stream);
            string line;
            ushort highAddress = 0;

            // If Stop ends parsing early, the first wait then fails at once, so no packet is sent.
            while (((line = reader.ReadLine()) != null) && !Stop)
            {
                if (line.Length == 0 || line[0] != ':')
                {
                    continue;
                }

                int reclen = int.Parse(line.Substring(1, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                uint offset = uint.Parse(line.Substring(3, 4), System.Globalization.NumberStyles.AllowHexSpecifier);
                int rectype = int.Parse(line.Substring(7, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                // Record layout is ':', length (2), address (4), type (2), data, checksum (2). The
                // data slice drops the first nine and last two characters, and the byte count
                // comes from the slice, not from reclen.
                string data = line.Substring(9, line.Length - 11);

                switch (rectype)
                {
                    case 0:
                        // Example: after a type 4 record with data "0800", a data record at
                        // address 1000 hex lands at 08001000 hex. The ushort is shifted as an int,
                        // and the unchecked cast to uint keeps all 32 bits even above 7FFF hex.
                        offset += (uint)(highAddress << 16);
                        byte[] ProgramData = new byte[data.Length / 2];
                        uint byteIndex = 0;
                        for (int hexIndex = 0; hexIndex < data.Length; hexIndex += 2)
                        {
                            ProgramData[byteIndex++] = byte.Parse(data.Substring(hexIndex, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                        }
                        // add to image
                        Prog.AddBlock(offset, ProgramData);
                        break;
                    case 1:
                        reader.Close();
                        return;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        highAddress = ushort.Parse(data, System.Globalization.NumberStyles.AllowHexSpecifier);
                        break;
                    case 5:
                        break;
                }
            }
            reader.Close();
        }

        private void DumpBlocks()
        {
            int size = 0;

            foreach (HEXProgram.MemoryBlock m in Prog.Blocks)
            {
                size += m.Data.Length;
            }
        }
    }
}
