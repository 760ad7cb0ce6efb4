using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace RaldeVex
{
   /// <summary>
   /// Talks to the unit over a serial port. Commands wait in SendQueue and a timer sends them one
   /// per tick. Replies are split into lines and passed on through the delegate fields.
   /// </summary>
   public class EPU452 : Control
   {
      const NumberStyles NS_Int = NumberStyles.AllowLeadingSign;
      /// <summary>
      /// Plain digits only: no sign, no whitespace.
      /// </summary>
      protected const NumberStyles NS_Uint = NumberStyles.None;
      protected const NumberStyles NS_Float = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;

      readonly SerialPort SP;
      Timer Timer;

      bool FetchingConfig;
      List<string> ConfigLines;
      bool Reconfiguring;

      CultureInfo DP_Dot = CultureInfo.InvariantCulture;

      string LineIn = "";

      public string PortName
      {
         get => SP.PortName;
         set => SP.PortName = value;
      }

      public bool IsOpen => SP.IsOpen;

      public Queue<string> SendQueue = new Queue<string>();
      public bool QueueEmpty => SendQueue.Count == 0;

      public int HWVerNum;
      public string HWRev;
      public string HWName;
      public string HWSerNum;
      public bool Is453;
      public int IsExtras;
      private bool TimerChange;
      private int TimerChangeCount;

      public NewValuesAvailableEventHandler NewValues;
      public NewValuesAvailableEventHandler NewRaw;
      public ChannelFunctionChangedEventHandler FunctionChanged;
      public DeviceErrorEventHandler Error;
      public LineReceivedEventHandler LineReceived;
      public ReconfiguredEventHandler Reconfigured;
      public ConfigDoneEventHandler ConfigDone;
      public DeviceVersionEventHandler DeviceVersion;
      public DeviceSerialEventHandler DeviceSerial;
      public DeviceNameEventHandler DeviceName;
      public AveragingPeriodHandler AveragingPeriod;

      public EPU452()
      {
         SP = new SerialPort
         {
            NewLine = "\r\n",
            BaudRate = 115200,
            StopBits = StopBits.One,
            DataBits = 8,
            Parity = Parity.None
         };
         SP.DataReceived += DataReceived;
         IsExtras = 0;
         TimerChange = false;
         TimerChangeCount = 0;
         // A Windows Forms timer, so TimerTick runs on the UI thread. Replies arrive through
         // DataReceived on a serial-port worker thread, so the delegates are invoked there.
         Timer = new Timer { Interval = 10 };
         Timer.Tick += TimerTick;
         Timer.Start();
      }

      /// <summary>
      /// Mono never raises SerialPort.DataReceived, so there the timer hands on what has arrived.
      /// </summary>
      static readonly bool NoDataReceivedEvent = Type.GetType( "Mono.Runtime" ) != null;

      void TimerTick( object sender, EventArgs e )
      {
         if ( !SP.IsOpen ) return;
         if ( NoDataReceivedEvent && SP.BytesToRead > 0 ) DataReceived( SP, null );
         if ( SendQueue.Count == 0 ) return;

         string line = SendQueue.Dequeue();
         // Set before sending, so the unit's echo and all replies are swallowed until "EPU452
         // Low-level configuration done".
         if ( line == "START CONFIG" ) Reconfiguring = true;

         // Encoded as 1252 bytes so characters above 127 reach the unit. WriteLine("") then adds
         // only the "\r\n" terminator.
         byte[] bytes = Encoding.GetEncoding( "Windows-1252" ).GetBytes( line );
         SP.Write( bytes, 0, bytes.Length );
         SP.WriteLine( "" );

         // The first 11 lines sent always return here. After that the count stays at 11.
         if ( TimerChangeCount < 11 )
         {
            TimerChangeCount++;
            return;
         }

         // Runs only on a tick that sent a line. The interval set by ProcessVersion takes effect
         // once 11 lines have gone out.
         if ( TimerChange && TimerChangeCount >= 11 )
         {
            TimerChange = false;
            Timer.Stop();
            Timer.Interval = IsExtras != 0 ? 2 : 10;
            Timer.Enabled = true;
            Timer.Start();
         }
      }

      public void Open()
      {
         SendQueue.Clear();
         // Queue cleared first so commands left from an earlier session are not sent.
         SP.Open();
      }

      public void Close()
      {
         // Written directly, because queued lines would never leave once the port closes. The port
         // must be open or Write throws.
         SendQueue.Clear();

         // Switch command line prompt back on
         byte[] bytes = Encoding.GetEncoding( "Windows-1252" ).GetBytes( "prompt on" );
         SP.Write( bytes, 0, bytes.Length );
         SP.WriteLine( "" );
         SP.Close();
      }

      public void ClearCommandLine()
      {
         // Send <ESC> to do clear device command line of any previous input
         SendQueue.Enqueue( char.ConvertFromUtf32( 27 ) );
      }

      public void SetAveraging( double d )
      {
         // Firmware 14 and up uses "averaging", older firmware uses "integration". HWVerNum stays
         // 0 until a version line is parsed, so the older word is used until then. Invariant "F1"
         // gives, for 1.5, "set averaging 1.5" in any locale.
         SendQueue.Enqueue( ( HWVerNum >= 14 ? "set averaging" : "set integration" ) + " " + d.ToString( "F1", DP_Dot ) );
      }

      public void GetVersion()
      {
         // There's a bug in HW v13-, where the first command after reset is usually lost. Updated firmware fixes
         // this, but those got out of production after ~2019. So send a couple dummy commands first
         SendQueue.Enqueue( "" );
         SendQueue.Enqueue( "" );
         SendQueue.Enqueue( "version fw" );
      }

      public void FactoryReset()
      {
         SendQueue.Enqueue( "factoryreset" );
      }

      public void GetName()
      {
         SendQueue.Enqueue( "get name" );
      }

      public void SetName( string devName )
      {
         SendQueue.Enqueue( "set name " + devName );
      }

      public void GetSerial()
      {
         SendQueue.Enqueue( "get serial" );
      }

      public void SendLine( string s )
      {
         SendQueue.Enqueue( s );
      }

      public void FetchConfig()
      {
         SendQueue.Enqueue( "get config" );
      }

      void DataReceived( object sender, SerialDataReceivedEventArgs e )
      {
         if ( !SP.IsOpen ) return;

         // Reads whatever is buffered. A partial line waits in LineIn until the next event.
         byte[] data = new byte[SP.BytesToRead];
         SP.Read( data, 0, data.Length );

         LineIn += Encoding.GetEncoding( "Windows-1252" ).GetString( data );

         // Assume never a partial Unicode character. Only supporting Latin-1 anyway, here, so byte == char
         while ( true )
         {
            int index = LineIn.IndexOf( "\n" );
            if ( index == -1 ) return;

            // Trim drops the "\r" of "\r\n". Blank lines reach LineReceived as empty strings.
            string line = LineIn.Substring( 0, index ).Trim();
            LineIn = LineIn.Remove( 0, index + 1 );

            // We mostly abuse the EPU453 devices as if they are EPU452 devices since, for now, we
            // know that's accurate enough for firmware purposes, but some text displayed to the user
            // still contains "EPU453", so just change the texts a bit in this special case
            if ( Is453 && !line.StartsWith( "Version " ) )
               line = line.Replace( "EPU453", "EPU452" );

            // Order matters. While reconfiguring or collecting config, every line is consumed
            // here, including errors and readings.
            if ( Reconfiguring )
            {
               // Ignore everything except this
               if ( line == "EPU452 Low-level configuration done" )
               {
                  Reconfiguring = false;
                  Reconfigured?.Invoke();
               }
            }

            // Previous command we sent was "get config"
            else if ( FetchingConfig )
            {
               ConfigLine( line );
            }

            // This should be the only line that is exactly START CONFIG
            else if ( line == "START CONFIG" )
            {
               // Reached only when not reconfiguring, so the echo of a sent "START CONFIG" never
               // starts a collection.
               StartConfig( line );
            }

            else if ( line.StartsWith( "Channel " ) && line.Contains( " configured as " ) )
            {
               // Line in returned by "set function" command (even if it fails)
               ProcessConfigured( line );
            }

            // END OF CONFIG region

            else if ( line.Contains( "ERROR " ) )
            {
               // In case the command wasn't completely mangled (say, bit flips at device), there may have 
               // been echo'd characters like "EPU452> " leading up to the error somewhere on the same 
               // line. "ERROR " should never be part of a legit response, though, so just search for it.
               if ( Error != null )
               {
                  // "EPU452> x ERROR 5 bad" is passed on as "ERROR 5 bad". Without an Error
                  // handler the line is dropped.
                  int index1 = line.IndexOf( "ERROR ", StringComparison.Ordinal );
                  string msg = line.Substring( index1 );
                  Error( msg );
               }
            }

            // Checked last, as many commands could contain these words during echo'ing
            else if ( line.StartsWith( "EPU452 Readings " ) )
            {
               ProcessReadings( line );
            }
            else if ( line.StartsWith( "EPU452 ADC " ) )
            {
               ProcessADC( line );
            }
            else if ( line.StartsWith( "EPU452 Averaging " ) )
            {
               ProcessAveraging( line );
            }
            else if ( line.StartsWith( "Version " ) )
            {
               ProcessVersion( line );
            }
            else if ( line.StartsWith( "EPU452 Serial " ) )
            {
               ProcessSerial( line );
            }
            else if ( line.StartsWith( "EPU452 Name " ) )
            {
               ProcessName( line );
            }
            else if ( line.StartsWith( "EPU452 FactoryReset Done" ) )
            {
               // NOTE this MUST be after all the "Readings", "Configured", etc. stuff since those can appear 
               // randomly via echoing anywhere in the command line
               Reconfigured?.Invoke();
            }
            else
            {
               LineReceived?.Invoke( line );
            }
         }
      }


      void ProcessAveraging( string line )
      {
         string[] parts = line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
         // "EPU452 Averaging 1.5 s" gives 1.5. The unit token is not checked.
         if ( parts.Length != 4 ) return;
         if ( !double.TryParse( parts[2], NS_Float, DP_Dot, out double t ) ) return;
         AveragingPeriod?.Invoke( t );
      }

      void StartConfig( string line )
      {
         FetchingConfig = true;
         // The "START CONFIG" line is the first entry, and "END" is the last one handed to
         // ConfigDone.
         ConfigLines = new List<string> { line };
      }

      void ConfigLine( string line )
      {
         ConfigLines.Add( line );

         // The following should never fail, but just in case the "get config" wasn't gotten or causes error,
         // will simply add the subsequent lines, expecting to eventually get the END from auto "get config"
         if ( line == "END" )
         {
            FetchingConfig = false;
            ConfigDone?.Invoke( ConfigLines );
         }
      }

      void ProcessReadings( string line )
      {
         string[] parts = line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
         // Expects "EPU452 Readings v1 u1 v2 u2 v3 u3 v4 u4". Values stay unparsed strings, and
         // any other token count drops the line.
         if ( parts.Length != 10 ) return;

         string[] valueStr = new string[4];
         string[] unitStr = new string[4];

         unitStr[0] = parts[3];
         unitStr[1] = parts[5];
         unitStr[2] = parts[7];
         unitStr[3] = parts[9];

         valueStr[0] = parts[2];
         valueStr[1] = parts[4];
         valueStr[2] = parts[6];
         valueStr[3] = parts[8];

         NewValues?.Invoke( valueStr, unitStr );
      }

      void ProcessVersion( string line )
      {
         // Without a DeviceVersion handler nothing is stored. HWVerNum then stays 0, and the older
         // command names are used.
         if ( DeviceVersion == null ) return;

         string[] parts = line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
         if ( parts.Length != 4 && parts.Length != 5 ) return;
         bool valid = int.TryParse( parts[2], NS_Uint, DP_Dot, out int verNum );
         if ( !valid ) return;
         HWVerNum = verNum;
         HWRev = parts[3];
         Is453 = parts[1] == "EPU453";

         DeviceVersion( HWVerNum, HWRev, Is453 );
         // Set after the handler runs, so the handler still sees the previous IsExtras. A fifth
         // token selects the 2 ms send interval.
         IsExtras = parts.Length == 4 ? 0 : 1;
         TimerChange = true;
      }

      void ProcessSerial( string line )
      {
         // 14 is the length of "EPU452 Serial ". A serial of "not set" is reported as empty.
         if ( DeviceSerial == null ) return;
         // Format: EPU452 Serial [serial]
         string serial = line.Substring( 14 );
         if ( string.IsNullOrEmpty( serial ) || serial == "not set" ) serial = "";
         HWSerNum = serial;

         DeviceSerial( serial );
      }

      void ProcessName( string line )
      {
         // 12 is the length of "EPU452 Name ". The name "not set" becomes empty.
         if ( DeviceName == null ) return;
         // Format: EPU452 Name [name]
         string name = line.Substring( 12 );
         if ( string.IsNullOrEmpty( name ) || name == "not set" ) name = "";
         HWName = name;
         DeviceName( name );
      }

      void ProcessADC( string line )
      {
         string[] parts = line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
         if ( parts.Length != 10 ) return;

         string[] valueStr = new string[4];
         string[] unitStr = new string[4];

         unitStr[0] = parts[3];
         unitStr[1] = parts[5];
         unitStr[2] = parts[7];
         unitStr[3] = parts[9];

         valueStr[0] = parts[2];
         valueStr[1] = parts[4];
         valueStr[2] = parts[6];
         valueStr[3] = parts[8];

         NewRaw?.Invoke( valueStr, unitStr );
      }

      void ProcessConfigured( string line )
      {
         // Split on single spaces with empties kept, so doubled spaces or a multi-word function
         // drop the line. "Channel 3 configured as X" gives (3, "X").
         string[] parts = line.Split( ' ' );     // format "Channel 1 configured as WHATEVER"
         if ( parts.Length != 5 ) return;

         bool valid = int.TryParse( parts[1], NS_Uint, DP_Dot, out int cnum );
         if ( !valid ) return;

         if ( parts[0] != "Channel" || parts[2] != "configured" || parts[3] != "as" )
            return;

         FunctionChanged?.Invoke( cnum, parts[4] );
      }

      public void SendConfig( string[] lines )
      {
         foreach ( string s in lines )
         {
            // Lines starting with "#" are skipped. Blank lines are still sent.
            if ( s.StartsWith( "#" ) ) continue;
            SendQueue.Enqueue( s );
            // This only delays the caller. Lines still leave at the timer's rate.
            System.Threading.Thread.Sleep( 2);
         }
      }

      public void GetAveragingPeriod()
      {
         SendQueue.Enqueue( HWVerNum >= 14 ? "get averaging" : "get integration" );
      }

      public void SetRearControl( int n, bool on )
      {
         // Out-of-range n stops in the debugger and sends nothing.
         if ( n < 0 || n > 7 )
         {
            System.Diagnostics.Debugger.Break();
            return;
         }
         SendQueue.Enqueue( "set rear control " + n.ToString( DP_Dot ) + " " + ( on ? "on" : "off" ) );
      }

      public void SetRearDAC( int n, double v )
      {
         if ( n < 1 || n > 4 )
         {
            System.Diagnostics.Debugger.Break();
            return;
         }
         // v is clamped to 0–2.5. A bad channel is dropped.
         if ( v < 0.0 )
         {
            System.Diagnostics.Debugger.Break();
            v = 0.0;
         }
         else if ( v > 2.5 )
         {
            System.Diagnostics.Debugger.Break();
            v = 2.5;
         }
         // Two decimals, so 1.234 goes out as "set rear dac 2 1.23".
         SendQueue.Enqueue( "set rear dac " + n.ToString( DP_Dot ) + " " + v.ToString( "F2", DP_Dot ) );
      }

      public delegate void NewValuesAvailableEventHandler( string[] value, string[] unit );
      public delegate void ChannelFunctionChangedEventHandler( int cnum, string func );
      public delegate void DeviceErrorEventHandler( string text );
      public delegate void LineReceivedEventHandler( string line );
      public delegate void ReconfiguredEventHandler();
      public delegate void ConfigDoneEventHandler( List<string> configLines );
      public delegate void DeviceVersionEventHandler( int n, string hw, bool is453 );
      public delegate void DeviceSerialEventHandler( string serial );
      public delegate void DeviceNameEventHandler( string name );
      public delegate void AveragingPeriodHandler( double seconds );
   }
}
