// Stand-in for Telerik's RadChart (Telerik UI for WPF), which no package registry serves.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Controls.Charting;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
  public class RadChart : ContentControl
  {
    public RadChart()
    {
      this.DefaultView = new ChartDefaultView();
      this.Content = this.DefaultView.ChartArea;
    }

    public ChartDefaultView DefaultView { get; }
  }

  public static class ChildrenOfTypeExtensions
  {
    public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
    {
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
      {
        var child = VisualTreeHelper.GetChild(element, i);
        if (child is T match)
        {
          yield return match;
        }

        foreach (var descendant in child.ChildrenOfType<T>())
        {
          yield return descendant;
        }
      }
    }
  }
}

namespace Telerik.Windows.Controls.Charting
{
  public enum AxisLayoutMode
  {
    Normal,
    Inside
  }

  public enum MarkerShape
  {
    None,
    Triangle
  }

  public class ChartDefaultView
  {
    public ChartArea ChartArea { get; } = new ChartArea();
  }

  public class AxisX
  {
    public AxisLayoutMode LayoutMode { get; set; }
  }

  /// <summary>
  /// Unlike Telerik's, this definition carries no settings and the chart area never reads it, so
  /// every series is drawn as a line whatever definition it is given.
  /// </summary>
  public class LineSeriesDefinition
  {
  }

  public class DataPoint
  {
    public DataPoint(double yValue)
    {
      this.YValue = yValue;
    }

    public double YValue { get; }
  }

  public class DataSeries : ObservableCollection<DataPoint>
  {
    public LineSeriesDefinition Definition { get; set; }
  }

  public class ChartItemClickEventArgs : EventArgs
  {
    public DataPoint DataPoint { get; set; }

    public DataSeries DataSeries { get; set; }

    public int ItemIndex { get; set; }

    public MouseButtonEventArgs MouseData { get; set; }
  }

  public class PointMark : FrameworkElement
  {
    private Brush fill = Brushes.White;

    private MarkerShape shape;

    public Brush Fill
    {
      get { return this.fill; }
      set
      {
        this.fill = value;
        this.InvalidateVisual();
      }
    }

    public MarkerShape Shape
    {
      get { return this.shape; }
      set
      {
        this.shape = value;
        this.InvalidateVisual();
      }
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
      if (this.Shape == MarkerShape.Triangle)
      {
        drawingContext.DrawGeometry(this.Fill, null, Geometry.Parse("M 5,0 L 10,10 L 0,10 Z"));
      }
    }
  }

  public class ChartArea : Canvas
  {
    public ChartArea()
    {
      this.DataSeries.CollectionChanged += (sender, e) => this.Redraw();
    }

    public event EventHandler<ChartItemClickEventArgs> ItemClick;

    public AxisX AxisX { get; } = new AxisX();

    public ObservableCollection<DataSeries> DataSeries { get; } = new ObservableCollection<DataSeries>();

    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
      base.OnRenderSizeChanged(sizeInfo);
      this.Redraw();
    }

    private void Redraw()
    {
      // Only line segments and point marks are drawn here, with no axes, gridlines, labels or
      // legend, all of which Telerik's chart area renders.
      this.Children.Clear();
      var maximum = this.DataSeries.SelectMany(series => series).Select(point => point.YValue).DefaultIfEmpty().Max();
      var offset = this.AxisX.LayoutMode == AxisLayoutMode.Inside ? 0.5 : 0;
      foreach (var series in this.DataSeries)
      {
        var slot = this.ActualWidth / series.Count;
        var points = series.Select((point, i) => new Point((i + offset) * slot, this.ActualHeight * (1 - point.YValue / maximum))).ToList();
        for (int i = 0; i < points.Count; i++)
        {
          if (i < points.Count - 1)
          {
            var line = new Line { X1 = points[i].X, Y1 = points[i].Y, X2 = points[i + 1].X, Y2 = points[i + 1].Y, Stroke = Brushes.SteelBlue, StrokeThickness = 3 };
            this.AddClickable(line, series, i);
          }

          var mark = new PointMark { Width = 10, Height = 10, DataContext = series[i] };
          Canvas.SetLeft(mark, points[i].X - 5);
          Canvas.SetTop(mark, points[i].Y - 5);
          this.AddClickable(mark, series, i);
        }
      }
    }

    private void AddClickable(UIElement element, DataSeries series, int index)
    {
      element.MouseLeftButtonDown += (sender, e) => this.ItemClick?.Invoke(this, new ChartItemClickEventArgs { DataPoint = series[index], DataSeries = series, ItemIndex = index, MouseData = e });
      this.Children.Add(element);
    }
  }
}
