// Stand-in for the measuring unit (EPU452, or EPU453 with rear panel, WiFi and MQTT). It is not
// the unit's firmware: it plays the serial protocol of shared/device-protocol.md, reading commands
// on standard input and answering on standard output (lines ended by CR LF, code page 1252), so
// that socat can put it behind a pseudo-terminal. It keeps the state the set commands change and
// computes every answer from it; the inputs it measures are slow sine waves.
//
//   mono Unit.exe [MODEL [FIRMWARE [LETTER]]]      defaults: EPU453 18 G
//
// When UNIT_LOG names a file, each line read is appended to it, so a test can see what reached it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace RaldeVex.Unit
{
   class Channel
   {
      public string Function = "Off";
      public string Range = "";
      public string Dp = "auto";
      public bool ExtRef;
      public string Units = "";
      public double CalT = 25, CalN = 1, CalK = 0.414085;
      public readonly SortedDictionary<int, double[]> Points = new SortedDictionary<int, double[]>();   // i -> value, volts
   }

   class BadArgument : Exception { }

   class Unit
   {
      static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
      static readonly Encoding Cp1252 = Encoding.GetEncoding( 1252 );
      const uint Signature = 0x04520001;
      const int PacketSize = 512;

      // Long names the program sends, and the short names the unit reports, in the same order.
      static readonly string[] Long = { "Off", "Voltmeter", "pH&ISE", "Conductivity", "RTD", "Thermistor", "dO2", "Biosensor" };
      static readonly string[] Short = { "Off", "Volt", "pH&ISE", "Cond", "RTD", "Therm", "dO2", "Bio" };
      static readonly string[] DefaultFunctions = { "pH&ISE", "Volt", "Therm", "Cond" };

      readonly string Model;
      readonly int Firmware;
      readonly string Letter;
      readonly Stream In;
      readonly Stream Out;
      readonly DateTime Start = DateTime.Now;
      readonly string Log = Environment.GetEnvironmentVariable( "UNIT_LOG" );

      string Name, Serial = "A4530172";
      double Averaging;
      Channel[] Channels;
      bool[] RearControls;
      double[] RearDacs;
      Dictionary<string, string> WiFi, Mqtt;
      string Interval;
      bool LoadingConfig;

      bool Is453 => Model == "EPU453";
      bool Networked => Is453 && string.CompareOrdinal( Letter, "G" ) >= 0;

      Unit( string model, int firmware, string letter, Stream input, Stream output )
      {
         Model = model; Firmware = firmware; Letter = letter; In = input; Out = output;
         FactoryReset();
      }

      static void Main( string[] args )
      {
         args = args.Where( a => a != "" ).ToArray();   // socat hands on an empty word for no options
         var unit = new Unit( args.Length > 0 ? args[0] : "EPU453", args.Length > 1 ? int.Parse( args[1], Inv ) : 18,
                              args.Length > 2 ? args[2] : "G", Console.OpenStandardInput(), Console.OpenStandardOutput() );
         unit.Run();
      }

      void FactoryReset()
      {
         Name = "";
         Averaging = 0.5;
         Channels = DefaultFunctions.Select( f => { var c = new Channel(); SetFunction( c, f ); return c; } ).ToArray();
         RearControls = new bool[8];
         RearDacs = new double[4];
         WiFi = new Dictionary<string, string> { { "ssid", "" }, { "security", "" }, { "password", "" }, { "ntp", "" }, { "enabled", "no" }, { "addr", "" } };
         Mqtt = new Dictionary<string, string> { { "server", "" }, { "port", "1883" }, { "ssl", "" }, { "qos", "" }, { "timeout", "30" }, { "username", "" }, { "password", "" }, { "roottopic", "" }, { "enabled", "" } };
         Interval = "2500";
      }

      static bool HasRange( string f ) => f == "Volt" || f == "pH&ISE" || f == "Therm";

      static string[] Ranges( string f ) => f == "Therm" ? new[] { "125", "75" } : HasRange( f ) ? new[] { "2000", "200" } : new string[0];

      static void SetFunction( Channel c, string shortName )
      {
         c.Function = shortName;
         c.Range = Ranges( shortName ).FirstOrDefault() ?? "";
         c.Dp = "auto";
         c.Units = shortName == "pH&ISE" ? "pH" : "";
         c.Points.Clear();
      }

      void Run()
      {
         var line = new List<byte>();
         int b;
         while ( ( b = In.ReadByte() ) != -1 )
         {
            if ( b == 27 ) { line.Clear(); continue; }   // ESC clears the command line
            if ( b == '\r' ) continue;
            if ( b != '\n' ) { line.Add( (byte)b ); continue; }
            string cmd = Cp1252.GetString( line.ToArray() ).Trim();
            line.Clear();
            if ( Log != null ) File.AppendAllText( Log, cmd + "\n" );
            if ( cmd == "_firmware32" ) { Firmware32(); continue; }
            try
            {
               Command( cmd );
            }
            catch ( BadArgument )
            {
               Reply( "ERROR 2 Bad argument: " + cmd );
            }
         }
      }

      void Reply( string s )
      {
         if ( LoadingConfig ) return;
         byte[] bytes = Cp1252.GetBytes( s + "\r\n" );
         Out.Write( bytes, 0, bytes.Length );
         Out.Flush();
      }

      static string NotSet( string v ) => string.IsNullOrEmpty( v ) ? "not set" : v;

      static double Num( string s, double min, double max )
      {
         if ( !double.TryParse( s, NumberStyles.Float, Inv, out double v ) || v < min || v > max ) throw new BadArgument();
         return v;
      }

      Channel Ch( string n ) => Channels[(int)Num( n, 1, 4 ) - 1];

      static string Rest( string[] w, int from ) => string.Join( " ", w.Skip( from ) );

      void Command( string cmd )
      {
         string[] w = cmd.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
         string M = Model;
         if ( w.Length == 0 ) return;
         if ( LoadingConfig && cmd == "END" )
         {
            LoadingConfig = false;
            Reply( M + " Low-level configuration done" );
            return;
         }
         switch ( cmd )
         {
            case "prompt off": case "prompt on": case "blink": case "save": return;
            case "START CONFIG": LoadingConfig = true; return;
            case "version fw": Reply( $"Version {M} {Firmware} {Letter}" ); return;
            case "get name": Reply( M + " Name " + NotSet( Name ) ); return;
            case "get serial": Reply( M + " Serial " + NotSet( Serial ) ); return;
            case "r": Reply( M + " Readings " + string.Join( " ", Enumerable.Range( 0, 4 ).Select( Reading ) ) ); return;
            case "raw": Reply( M + " ADC " + string.Join( " ", Enumerable.Range( 0, 4 ).Select( RawReading ) ) ); return;
            case "get config": Reply( "START CONFIG" ); foreach ( string l in Config() ) Reply( l ); Reply( "END" ); return;
            case "factoryreset": FactoryReset(); Reply( M + " FactoryReset Done" ); return;
            case "get interval": if ( !Networked ) break; Reply( M + " Sampling Interval " + NotSet( Interval ) ); return;
         }
         if ( w[0] == "set" && w.Length >= 2 && w[1] == "name" ) { Name = Rest( w, 2 ); return; }
         if ( ( w[0] == "get" || w[0] == "set" ) && w.Length >= 2 && ( w[1] == "integration" || w[1] == "averaging" && Firmware >= 14 ) )
         {
            if ( w[0] == "get" ) Reply( M + " Averaging " + Averaging.ToString( "0.0", Inv ) + " s" );
            else Averaging = Num( w.Length > 2 ? w[2] : "", 0.1, 1.0 );
            return;
         }
         if ( w.Length >= 4 && w[1] == "channel" && ( w[0] == "get" || w[0] == "set" ) ) { ChannelCommand( w ); return; }
         if ( w.Length >= 4 && w[0] == "cal" && w[1] == "channel" ) { Calibration( w ); return; }
         if ( w.Length >= 4 && w[1] == "rear" && Is453 ) { RearCommand( w ); return; }
         if ( w.Length >= 3 && ( w[1] == "wifi" || w[1] == "mqtt" ) && Networked ) { NetworkCommand( w ); return; }
         if ( w.Length == 2 && w[0] == "set" && w[1] == "interval" && Networked ) { Interval = ""; return; }
         if ( w.Length == 3 && w[0] == "set" && w[1] == "interval" && Networked ) { Interval = ( (int)Num( w[2], 100, 3600000 ) ).ToString( Inv ); return; }
         if ( w.Length == 2 && w[0] == "_updateslave" ) { UpdateSlave( (int)Num( w[1], 1, 4 ) ); return; }
         if ( w.Length == 2 && w[0] == "_reconfigure" ) { Num( w[1], 1, 4 ); return; }
         Reply( "ERROR 1 Unknown command: " + cmd );
      }

      void ChannelCommand( string[] w )
      {
         Channel c = Ch( w[2] );
         string head = "Channel " + w[2] + " ";
         bool set = w[0] == "set";
         string arg = w.Length > 4 ? w[4] : "";
         switch ( w[3] )
         {
            case "function":
               if ( set )
               {
                  int i = Array.IndexOf( Long, Firmware < 9 ? ( arg == "mV" ? "Voltmeter" : arg == "pH" ? "pH&ISE" : arg ) : arg );
                  if ( i >= 0 && Short[i] != c.Function ) SetFunction( c, Short[i] );
               }
               Reply( head + "configured as " + ShortName( c.Function ) );
               return;
            case "offset":
               if ( !set || arg != "off" ) throw new BadArgument();
               return;
            case "range":
               if ( !HasRange( c.Function ) ) throw new BadArgument();
               if ( set ) c.Range = Ranges( c.Function ).Contains( arg ) ? arg : throw new BadArgument();
               Reply( head + "range " + c.Range );
               return;
            case "dp":
               if ( set ) c.Dp = arg == "auto" ? arg : ( (int)Num( arg, 0, 6 ) ).ToString( Inv );
               Reply( head + "dp " + c.Dp );
               return;
            case "extref":
               if ( set ) c.ExtRef = arg == "on" || ( arg == "off" ? false : throw new BadArgument() );
               Reply( head + "ExtRef " + ( c.ExtRef ? "on" : "off" ) );
               return;
            case "units":
               if ( !set ) throw new BadArgument();
               c.Units = Rest( w, 4 );
               return;
         }
         throw new BadArgument();
      }

      string ShortName( string f ) => Firmware >= 9 ? f : f == "Volt" ? "mV" : f == "pH&ISE" ? "pH" : f;

      IEnumerable<string> Config()
      {
         if ( Name != "" ) yield return "set name " + Name;
         yield return ( Firmware >= 14 ? "set averaging " : "set integration " ) + Averaging.ToString( "0.0", Inv );
         for ( int i = 0; i < 4; i++ )
         {
            Channel c = Channels[i];
            string ch = "set channel " + ( i + 1 ) + " ";
            int f = Array.IndexOf( Short, c.Function );
            yield return ch + "function " + ( Firmware < 9 && f == 1 ? "mV" : Firmware < 9 && f == 2 ? "pH" : Long[f] );
            if ( HasRange( c.Function ) ) yield return ch + "range " + c.Range;
            yield return ch + "dp " + c.Dp;
            yield return ch + "extref " + ( c.ExtRef ? "on" : "off" );
            if ( c.Units != "" ) yield return ch + "units " + c.Units;
         }
      }

      // ---- Measurement -------------------------------------------------------------------------

      double Wave( int i, double amplitude ) => amplitude * Math.Sin( ( DateTime.Now - Start ).TotalSeconds * 2 * Math.PI / 60 + i );

      /// <summary>The input in mV, for pH&amp;ISE the electrode's potential.</summary>
      double RawMilliVolts( int i )
      {
         switch ( Channels[i].Function )
         {
            case "pH&ISE": return 59.16 + Wave( i, 30 );
            case "Volt": return 120 + Wave( i, 60 );
            case "RTD": return 100 * ( 1 + 0.00385 * ( 25 + Wave( i, 0.5 ) ) );
            case "Therm": return 1000 - 10 * ( 25 + Wave( i, 0.5 ) );
            default: return 500 + Wave( i, 50 );
         }
      }

      /// <summary>Slope and offset in volts from the points; one point takes the Nernstian slope.</summary>
      static void SlopeOffset( Channel c, out double slope, out double offset )
      {
         slope = -Nernst( c );
         offset = 0;
         var p = c.Points.Values.ToArray();
         if ( p.Length >= 2 && p[1][0] != p[0][0] ) slope = ( p[1][1] - p[0][1] ) / ( p[1][0] - p[0][0] );
         if ( p.Length >= 1 ) offset = p[0][1] - slope * p[0][0];
      }

      static double Nernst( Channel c ) => 0.0001984 * ( c.CalT + 273.15 ) / c.CalN;

      string Format( Channel c, double v, double over )
      {
         if ( v > over ) return "+Over";
         if ( v < -over ) return "-Over";
         int dp = c.Dp == "auto" ? ( Math.Abs( v ) >= 100 ? 2 : 3 ) : int.Parse( c.Dp, Inv );
         return v.ToString( "F" + dp, Inv );
      }

      string Reading( int i )
      {
         Channel c = Channels[i];
         double raw = RawMilliVolts( i );
         double range = c.Range == "" ? 1e6 : double.Parse( c.Range, Inv );
         switch ( c.Function )
         {
            case "Off": return "Off -";
            case "Volt": return Format( c, raw, range ) + " mV";
            case "pH&ISE":
               if ( c.Points.Count == 0 ) return Format( c, raw, range ) + " mV";
               SlopeOffset( c, out double slope, out double offset );
               return Format( c, ( raw / 1000 - offset ) / slope, 1e6 ) + " " + ( c.Units == "" ? "-" : c.Units );
            case "RTD": return Format( c, ( raw / 100 - 1 ) / 0.00385, 1e6 ) + " °C";
            case "Therm": return Format( c, ( 1000 - raw ) / 10, range ) + " °C";
            case "Cond": return Format( c, raw * 2, 1e6 ) + " µS/cm";
            case "dO2": return Format( c, raw / 5, 1e6 ) + " %";
            default: return Format( c, raw / 50, 1e6 ) + " nA";
         }
      }

      string RawReading( int i ) =>
         Channels[i].Function == "Off" ? "Off -" : RawMilliVolts( i ).ToString( "F2", Inv ) + " mV";

      // ---- Calibration -------------------------------------------------------------------------

      void Calibration( string[] w )
      {
         Channel c = Ch( w[2] );
         if ( c.Function != "pH&ISE" ) throw new BadArgument();
         string head = "CAL Channel " + w[2] + " ";
         switch ( w[3] )
         {
            case "remove":
               c.Points.Clear();
               return;
            case "start":
               if ( w.Length < 7 ) throw new BadArgument();
               c.CalT = Num( w[4], -50, 150 );
               c.CalN = Num( w[5], -3, 3 );
               if ( c.CalN == 0 ) throw new BadArgument();
               c.CalK = Num( w[6], -10, 10 );
               c.Points.Clear();
               return;
            case "set":
               if ( w.Length < 7 ) throw new BadArgument();
               c.Points[(int)Num( w[4], 1, 2 )] = new[] { Num( w[5], -1e6, 1e6 ), Num( w[6], -5, 5 ) };
               return;
            case "get":
               SlopeOffset( c, out double slope, out double offset );
               Reply( head + c.Points.Count + " calibration points" );
               foreach ( var p in c.Points )
                  Reply( head + "Point " + p.Key + ", " + p.Value[1].ToString( "F5", Inv ) + " V = " + p.Value[0].ToString( "F2", Inv ) + " " + ( c.Units == "" ? "-" : c.Units ) );
               Reply( head + "n = " + c.CalN.ToString( "+0;-0", Inv ) + ", k = " + c.CalK.ToString( "0.######", Inv ) + " V, slope = " + slope.ToString( "F5", Inv ) +
                      " V/" + ( c.Units == "" ? "-" : c.Units ) + ", offset = " + offset.ToString( "F5", Inv ) + " V, at T = " + c.CalT.ToString( "F1", Inv ) + " C" );
               Reply( head + "Electrode response is " + ( 100 * Math.Abs( slope ) / Math.Abs( Nernst( c ) ) ).ToString( "F1", Inv ) + "% of Nernstian" );
               return;
         }
         throw new BadArgument();
      }

      // ---- Rear panel, WiFi, MQTT --------------------------------------------------------------

      void RearCommand( string[] w )
      {
         string M = Model;
         if ( w[2] == "control" )
         {
            int i = (int)Num( w[3], 0, 7 );
            if ( w[0] == "set" ) RearControls[i] = w.Length > 4 && w[4] == "on" || ( w.Length > 4 && w[4] == "off" ? false : throw new BadArgument() );
            else Reply( M + " rear control " + i + " " + ( RearControls[i] ? "on" : "off" ) );
            return;
         }
         if ( w[2] == "dac" )
         {
            int i = (int)Num( w[3], 1, 4 );
            if ( w[0] == "set" ) RearDacs[i - 1] = Num( w.Length > 4 ? w[4] : "", 0, 2.5 );
            else Reply( M + " rear DAC " + i + " " + RearDacs[i - 1].ToString( "F2", Inv ) );
            return;
         }
         throw new BadArgument();
      }

      static readonly Dictionary<string, string> WiFiWords = new Dictionary<string, string>
         { { "ssid", "SSID" }, { "security", "Security" }, { "password", "Password" }, { "ntp", "NTP" }, { "enabled", "Enabled" } };
      static readonly Dictionary<string, string> MqttWords = new Dictionary<string, string>
         { { "server", "Server" }, { "port", "Port" }, { "ssl", "SSL" }, { "qos", "QOS" }, { "timeout", "Timeout" }, { "username", "Username" }, { "password", "Password" }, { "roottopic", "RootTopic" }, { "enabled", "Enabled" } };

      void NetworkCommand( string[] w )
      {
         bool wifi = w[1] == "wifi";
         var values = wifi ? WiFi : Mqtt;
         string field = w[2];
         string value = Rest( w, 3 );
         if ( w[0] == "get" )
         {
            if ( wifi && field == "addr" )
               Reply( Model + " WiFi " + ( WiFi["addr"] == "" ? "DHCP" : "STATIC " + WiFi["addr"] ) );
            else if ( ( wifi ? WiFiWords : MqttWords ).TryGetValue( field, out string word ) )
               Reply( Model + ( wifi ? " WiFi " : " MQTT " ) + word + " " + NotSet( values[field] ) );
            else throw new BadArgument();
            return;
         }
         if ( w[0] != "set" ) throw new BadArgument();
         if ( wifi && field == "dhcp" ) { WiFi["addr"] = ""; return; }
         if ( wifi && field == "static" )
         {
            if ( w.Length != 7 || w.Skip( 3 ).Any( a => !System.Net.IPAddress.TryParse( a, out _ ) ) ) throw new BadArgument();
            WiFi["addr"] = value;
            return;
         }
         if ( !values.ContainsKey( field ) ) throw new BadArgument();
         if ( field == "enabled" || field == "ssl" ) value = value == "yes" ? "yes" : value == "" ? "no" : throw new BadArgument();
         else if ( wifi && field == "security" && value != "wpa" && value != "wep" && value != "mschapv" ) throw new BadArgument();
         else if ( !wifi && field == "qos" && value != "" ) value = ( (int)Num( value, 0, 2 ) ).ToString( Inv );
         else if ( !wifi && ( field == "port" || field == "timeout" ) && value != "" ) value = ( (int)Num( value, 0, 65535 ) ).ToString( Inv );
         values[field] = value;
      }

      // ---- Firmware ----------------------------------------------------------------------------

      void Send( params byte[] b )
      {
         Out.Write( b, 0, b.Length );
         Out.Flush();
      }

      void UpdateSlave( int n )
      {
         for ( int pct = 25; pct <= 100; pct += 25 )
         {
            Thread.Sleep( 150 );
            Reply( "Update " + pct + "% done" );
         }
         Reply( Model + " Channel " + n + " update done" );
      }

      /// <summary>
      /// Takes an image in packets and checks it as HEXProgram.CreateImage_B lays it out: a
      /// 12-byte header of signature, start address and data length, big-endian, then the data.
      /// </summary>
      void Firmware32()
      {
         Send( (byte)'^', PacketSize >> 8, PacketSize & 255 );
         var image = new List<byte>();
         while ( true )
         {
            int b = In.ReadByte();
            if ( b == -1 ) return;
            if ( b == 1 )
            {
               int len = ( In.ReadByte() << 8 ) | In.ReadByte();
               Send( (byte)'%' );
               for ( int i = 0; i < len; i++ ) image.Add( (byte)In.ReadByte() );
               Send( (byte)'@' );
            }
            else if ( b == 2 )
            {
               string error = CheckImage( image.ToArray() );
               if ( error == null ) Send( (byte)'$' );
               else Send( Cp1252.GetBytes( "!" + error + "\n" ) );
               return;
            }
         }
      }

      static uint BigEndian( byte[] a, int at ) => (uint)( a[at] << 24 | a[at + 1] << 16 | a[at + 2] << 8 | a[at + 3] );

      static string CheckImage( byte[] image )
      {
         if ( image.Length < 12 ) return "Image too short";
         if ( BigEndian( image, 0 ) != Signature ) return "Wrong signature";
         if ( BigEndian( image, 8 ) != image.Length - 12 ) return "Wrong image length";
         if ( image.Length == 12 ) return "Image holds no data";
         return null;
      }
   }
}
