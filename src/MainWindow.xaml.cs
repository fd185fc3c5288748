/*
 * Fills a chart with three line series of random values and, when a chart item is clicked,
 * highlights the point mark nearer the mouse horizontally: either the clicked point or the one
 * after it. The click handler resets the previous highlight, picks the new mark, stores it in a
 * field and then recolours it. The reset has to run before the field is overwritten, because it
 * restores only the stored mark.
 */
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace WpfApplication1
{
  public partial class MainWindow : Window
  {
    /// <summary>
    /// The one mark currently shown as red triangle, or null before the first click.
    /// </summary>
    private PointMark highlightedPointMark;
    
    public MainWindow()
    {
      this.InitializeComponent();

      this.RadChart1.DefaultView.ChartArea.AxisX.LayoutMode = AxisLayoutMode.Inside;
      this.RadChart1.DefaultView.ChartArea.ItemClick += this.ChartArea_ItemClick;

      var random = new Random();
      for (int i = 0; i < 3; i++)
      {
        var series = new DataSeries();
        series.Definition = new LineSeriesDefinition();
        
        for (int j = 0; j < 10; j++)
        {
          // Values run 1 to 9, since the upper bound of Next is exclusive.
          series.Add(new DataPoint(random.Next(1, 10)));
        }
        this.RadChart1.DefaultView.ChartArea.DataSeries.Add(series);
      }
    }

    private void ChartArea_ItemClick(object sender, ChartItemClickEventArgs e)
    {
      this.ClearHighlightedState();
      var pointMarks = this.RadChart1.DefaultView.ChartArea.ChildrenOfType<PointMark>().ToList();

      var clickedPointMark = pointMarks.Where(x => x.DataContext == e.DataPoint).SingleOrDefault();
      PointMark nextPointMark = null;
      // The last point has no successor, so nextPointMark stays null there.
      if (e.ItemIndex < e.DataSeries.Count - 1)
      {
        nextPointMark = pointMarks.Where(x => x.DataContext == e.DataSeries[e.DataSeries.IndexOf(e.DataPoint) + 1]).SingleOrDefault();
      }
     

      var clickedMousePosition = e.MouseData.GetPosition(clickedPointMark);
      var nextMousePosition = e.MouseData.GetPosition(nextPointMark);

      // Smaller absolute X offset wins, and ties go to the clicked mark; e.g. offsets 3 and -8
      // pick the clicked mark.
      if (Math.Abs(clickedMousePosition.X) <= Math.Abs(nextMousePosition.X))
      {
        this.highlightedPointMark = clickedPointMark;
      }
      else
      {
        this.highlightedPointMark = nextPointMark;
      }

      this.HighlightPointMark();
    }

    private void HighlightPointMark()
    {
      if (this.highlightedPointMark == null)
      {
        return;
      }

      this.highlightedPointMark.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
      this.highlightedPointMark.Shape = MarkerShape.Triangle;
    }

    private void ClearHighlightedState()
    {
      if (this.highlightedPointMark == null)
      {
        return;
      }

      // Undoes HighlightPointMark by setting a white fill and no marker shape.
      this.highlightedPointMark.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
      this.highlightedPointMark.Shape = MarkerShape.None;
    }
  }
}
