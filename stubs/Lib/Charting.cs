// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono assembly is an empty
// shell here. It holds only the members the main window uses: chart areas placed by percentage,
// line series of points, axis limits found from the points, and a plain painter that draws each
// area's series as a line with the area's Y title, its limits and the X labels that are enabled.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
   public enum AxisEnabled { Auto, True, False }
   public enum SeriesChartType { Line }
   public enum LabelAutoFitStyles { None = 0 }
   [Flags]
   public enum AreaAlignmentStyles { None = 0, PlotPosition = 2, AxesView = 4 }

   /// <summary>Position in percent of the chart: X, Y, Width, Height.</summary>
   public class ElementPosition
   {
      public ElementPosition() { }
      public ElementPosition( float x, float y, float width, float height )
      {
         X = x; Y = y; Width = width; Height = height; Auto = false;
      }
      /// <summary>
      /// In this stub an element left with Auto true keeps X, Y, Width and Height at zero, so it is
      /// drawn into an empty rectangle. The library instead lays out auto-positioned areas and
      /// titles itself.
      /// </summary>
      public bool Auto { get; set; } = true;
      public float X { get; set; }
      public float Y { get; set; }
      public float Width { get; set; }
      public float Height { get; set; }

      internal RectangleF ToRectangle( RectangleF whole ) =>
         new RectangleF( whole.X + whole.Width * X / 100, whole.Y + whole.Height * Y / 100,
                         whole.Width * Width / 100, whole.Height * Height / 100 );
   }

   public class Grid
   {
      public bool Enabled { get; set; } = true;
      public double Interval { get; set; }
      public Color LineColor { get; set; } = Color.Black;
   }

   public class TickMark : Grid { }

   public class LabelStyle
   {
      public bool Enabled { get; set; } = true;
      public double Interval { get; set; }
   }

   public class Axis
   {
      public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
      public double Minimum { get; set; } = double.NaN;
      public double Maximum { get; set; } = double.NaN;
      public double Interval { get; set; }
      public int LineWidth { get; set; } = 1;
      public string Title { get; set; } = "";
      public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
      public Grid MajorGrid { get; } = new Grid();
      public TickMark MajorTickMark { get; } = new TickMark();
      public LabelStyle LabelStyle { get; } = new LabelStyle();
   }

   public class ChartArea
   {
      internal Chart Chart;
      public string Name { get; set; }
      public Axis AxisX { get; } = new Axis();
      public Axis AxisY { get; } = new Axis();
      public Axis AxisX2 { get; } = new Axis();
      public Axis AxisY2 { get; } = new Axis();
      public ElementPosition Position { get; set; } = new ElementPosition();
      public ElementPosition InnerPlotPosition { get; set; } = new ElementPosition();
      public AreaAlignmentStyles AlignmentStyle { get; set; }
      public string AlignWithChartArea { get; set; }

      internal IEnumerable<DataPoint> Points() =>
         Chart == null ? Enumerable.Empty<DataPoint>()
                       : Chart.Series.Where( s => s.ChartArea == Name ).SelectMany( s => s.Points ).Where( p => !p.IsEmpty );

      /// <summary>Sets each NaN limit of the Y axis from the area's non-empty points.</summary>
      public void RecalculateAxesScale()
      {
         // Unlike the library, only the Y limits are filled here, and X, X2 and Y2 are left alone.
         // The limits set here also stay fixed, so later calls ignore new data, whereas the
         // library keeps automatic limits automatic and rescales them.
         var ys = Points().Select( p => p.YValues[0] ).Where( y => !double.IsNaN( y ) && !double.IsInfinity( y ) ).ToList();
         if ( ys.Count > 0 )
         {
            if ( double.IsNaN( AxisY.Minimum ) ) AxisY.Minimum = ys.Min();
            if ( double.IsNaN( AxisY.Maximum ) ) AxisY.Maximum = ys.Max();
         }
         Chart?.Invalidate();
      }
   }

   public class DataPoint
   {
      public bool IsEmpty { get; set; }
      public double[] YValues { get; set; } = { 0.0 };
   }

   public class DataPointCollection : List<DataPoint>
   {
      public void Add( params double[] y ) => Add( new DataPoint { YValues = y } );
   }

   public class Series
   {
      public string Name { get; set; }
      public string ChartArea { get; set; }
      public SeriesChartType ChartType { get; set; }
      public string Legend { get; set; }
      public string LegendText { get; set; }
      public Color Color { get; set; } = Color.SteelBlue;
      public DataPointCollection Points { get; } = new DataPointCollection();
   }

   public class Title
   {
      public string Name { get; set; }
      public string Text { get; set; }
      public ElementPosition Position { get; } = new ElementPosition();
   }

   public class ChartAreaCollection : List<ChartArea>
   {
      readonly Chart Chart;
      internal ChartAreaCollection( Chart chart ) { Chart = chart; }
      public new void Add( ChartArea area ) { area.Chart = Chart; base.Add( area ); }
      public ChartArea this[string name] => this.First( a => a.Name == name );
   }

   public class Chart : Control, ISupportInitialize
   {
      public Chart()
      {
         ChartAreas = new ChartAreaCollection( this );
         DoubleBuffered = true;
      }

      public ChartAreaCollection ChartAreas { get; }
      public List<Series> Series { get; } = new List<Series>();
      public List<Title> Titles { get; } = new List<Title>();

      public void BeginInit() { }
      public void EndInit() { Invalidate(); }

      static string Label( double v ) => v.ToString( "G4" );

      protected override void OnPaint( PaintEventArgs e )
      {
         base.OnPaint( e );
         Graphics g = e.Graphics;
         RectangleF whole = ClientRectangle;
         using ( var grey = new Pen( Color.LightGray ) )
         using ( var black = new SolidBrush( ForeColor ) )
         {
            foreach ( ChartArea area in ChartAreas )
            {
               // The plot rectangle is always 10% in from the left and 88% wide.
               // InnerPlotPosition, grids, tick marks, LineWidth, the X2 and Y2 axes and
               // AlignmentStyle are ignored, unlike the library, which honours them.
               RectangleF r = area.Position.ToRectangle( whole );
               // The plot sits to the right of the titles, as the bottom area's inner plot does.
               var plot = new RectangleF( r.X + r.Width * 0.10f, r.Y + 2, r.Width * 0.88f, Math.Max( r.Height - 4, 1 ) );
               Axis ax = area.AxisX, ay = area.AxisY;
               if ( ay.Enabled != AxisEnabled.False )
               {
                  g.DrawRectangle( grey, plot.X, plot.Y, plot.Width, plot.Height );
                  g.DrawString( ay.Title?.Trim() ?? "", Font, black, new RectangleF( r.X, r.Y, plot.X - r.X, r.Height ) );
                  if ( !double.IsNaN( ay.Maximum ) ) g.DrawString( Label( ay.Maximum ), Font, black, plot.Right - 60, plot.Y );
                  if ( !double.IsNaN( ay.Minimum ) ) g.DrawString( Label( ay.Minimum ), Font, black, plot.Right - 60, plot.Bottom - Font.Height );
               }
               if ( ax.LabelStyle.Enabled && ax.LabelStyle.Interval > 0 && ax.Maximum > ax.Minimum )
               {
                  for ( double x = ax.Minimum; x <= ax.Maximum; x += ax.LabelStyle.Interval )
                  {
                     float px = plot.X + (float)( ( x - ax.Minimum ) / ( ax.Maximum - ax.Minimum ) ) * plot.Width;
                     g.DrawString( Label( x ), Font, black, px - 10, plot.Y );
                  }
               }
               if ( double.IsNaN( ay.Minimum ) || double.IsNaN( ay.Maximum ) || ay.Maximum <= ay.Minimum ) continue;
               foreach ( Series s in Series.Where( s => s.ChartArea == area.Name ) )
               {
                  using ( var pen = new Pen( s.Color, 1.5f ) )
                  {
                     PointF? last = null;
                     int n = s.Points.Count;
                     for ( int i = 0; i < n; i++ )
                     {
                        DataPoint p = s.Points[i];
                        if ( p.IsEmpty ) { last = null; continue; }
                        float px = plot.X + plot.Width * i / Math.Max( n - 1, 1 );
                        float py = plot.Bottom - (float)( ( p.YValues[0] - ay.Minimum ) / ( ay.Maximum - ay.Minimum ) ) * plot.Height;
                        var pt = new PointF( px, py );
                        if ( last.HasValue ) g.DrawLine( pen, last.Value, pt );
                        else g.FillRectangle( pen.Brush, px - 1, py - 1, 2, 2 );
                        last = pt;
                     }
                  }
               }
            }
            foreach ( Title t in Titles )
            {
               RectangleF r = t.Position.ToRectangle( whole );
               using ( var centre = new StringFormat { Alignment = StringAlignment.Center } )
                  g.DrawString( t.Text ?? "", Font, black, r, centre );
            }
         }
      }
   }
}
