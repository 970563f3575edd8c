/*
 * Builds the WPF Line shapes for a chart's vertical scale: a dashed vertical axis at x = 40, a
 * solid horizontal base bar, and short tick marks spaced one segmentation step apart down the
 * axis. The constructor places the axis first, then derives the ticks from the axis position, then
 * applies thickness and the dash and brush style. GetChartShapes hands all the shapes to the
 * caller for display. Resize moves the same shapes in place: it never adds or removes ticks, so
 * their count stays as set at construction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    public partial class ChartLine
    {
    	private Line lineForVScale;
    	private Line barForVScale;
    	private List<Line> tickLines;
    	private DoubleCollection dashArray;

    	/// <summary>
    	/// Partial method hook run during construction; if no implementation is provided, the
    	/// compiler drops the call.
    	/// </summary>
    	partial void InitializeInstance(ChartLine chartLine);

    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public ChartLine(double chartPixelHeight, double chartPixelwidth, double topOffset, double chartSegmentation, ViewerSettings vSettings)
    	{
    		this.lineForVScale = new Line();
    		this.barForVScale = new Line();
    		this.tickLines = new List<Line>();
    		this.dashArray = new DoubleCollection();
    		InitializeInstance(this);
    		// Must run before CreateTicks, because ticks copy the axis's X1 and Y1. The axis
    		// starts chartSegmentation / 40 above topOffset and ends 9 pixels below the chart
    		// height, where the base bar meets it.
    		this.SetScalePosition(40.0, topOffset - chartSegmentation / 40.0, 40.0, chartPixelHeight + 9.0, chartPixelwidth);
    		// The tick span is the chart height minus topOffset, so ticks cover only the plotted
    		// area.
    		this.CreateTicks(vSettings.chartBrush, chartPixelHeight - topOffset, chartSegmentation);
    		this.SetThickness(1);
    		this.SetStyle(vSettings.chartBrush, chartSegmentation);
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private void SetScalePosition(double length, double startYPix, double barHeight, double lineBarLength, double lineWidth)
    	{
    		this.lineForVScale.X1 = length;
    		this.lineForVScale.X2 = length;
    		this.lineForVScale.Y1 = startYPix;
    		this.lineForVScale.Y2 = lineBarLength;
    		// The base bar starts at the axis's bottom end and runs right to 10 pixels short of
    		// the chart width.
    		this.barForVScale.X1 = this.lineForVScale.X2;
    		this.barForVScale.Y1 = this.lineForVScale.Y2;
    		this.barForVScale.X2 = lineWidth - 10.0;
    		this.barForVScale.Y2 = this.lineForVScale.Y2;
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private void SetThickness(int thicknessAmount)
    	{
    		this.lineForVScale.StrokeThickness = thicknessAmount;
    		this.barForVScale.StrokeThickness = thicknessAmount;
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private void SetStyle(SolidColorBrush brush, double chartSegmentation)
    	{
    		// The dash and gap length scale with segmentation, such as 2 pixels for a segmentation
    		// of 40. Resize overwrites this first entry, so it must exist before Resize runs.
    		this.dashArray.Add(chartSegmentation / 20.0);
    		this.lineForVScale.StrokeDashArray = this.dashArray;
    		this.lineForVScale.Stroke = brush;
    		this.barForVScale.Stroke = brush;
    		// ZIndex 1 draws the axis and bar above Panel children left at the default of 0.
    		this.lineForVScale.SetValue(Panel.ZIndexProperty, 1);
    		this.barForVScale.SetValue(Panel.ZIndexProperty, 1);
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	private void CreateTicks(SolidColorBrush brush, double chartTotalPixelHeight, double chartSegmentation)
    	{
    		double offset;
    		// Adds one tick per segmentation step while the offset stays within the span. For
    		// example, with topOffset 20, segmentation 40 and height 200, the span is 180, so num
    		// runs 0 to 4 and gives 5 ticks.
    		for (int num = 0; (offset = Math.Abs(chartSegmentation * num)) <= chartTotalPixelHeight; num++)
    		{
    			Line line = new Line();
    			line.X1 = this.lineForVScale.X1;
    			line.X2 = this.lineForVScale.X1 + 5.0;
    			// The added chartSegmentation / 40 cancels the axis's upward shift, so the first
    			// tick lands exactly at topOffset. In the example, 19 + 1 + 40·num gives y = 20,
    			// 60, 100, 140, 180.
    			line.Y1 = this.lineForVScale.Y1 + chartSegmentation / 40.0 + offset;
    			line.Y2 = this.lineForVScale.Y1 + chartSegmentation / 40.0 + offset;
    			line.Stroke = brush;
    			line.StrokeThickness = 1.0;
    			this.tickLines.Add(line);
    		}
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	protected virtual List<FrameworkElement> GetShapes()
    	{
    		// The order is the axis, then the base bar, then the ticks in creation order.
    		List<FrameworkElement> list = new List<FrameworkElement>();
    		list.Add(this.lineForVScale);
    		list.Add(this.barForVScale);
    		for (int i = 0; i < this.tickLines.Count; i++)
    		{
    			list.Add(this.tickLines[i]);
    		}
    		return list;
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public List<FrameworkElement> GetChartShapes()
    	{
    		return this.GetShapes();
    	}
    
    	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public void Resize(double chartPixelWidth, double chartPixelHeight, double chartSegmentation, double topOffset)
    	{
    		this.SetScalePosition(40.0, topOffset - chartSegmentation / 40.0, 40.0, chartPixelHeight + 9.0, chartPixelWidth);
    		// Updates the dash length in place.
    		this.dashArray[0] = chartSegmentation / 20.0;
    		// The DoubleCollection is reassigned so the line picks up the new dash value.
    		this.lineForVScale.StrokeDashArray = this.dashArray;
    		for (int i = 0; i < this.tickLines.Count; i++)
    		{
    			this.tickLines[i].X1 = this.lineForVScale.X1;
    			this.tickLines[i].X2 = this.lineForVScale.X1 + 5.0;
    			this.tickLines[i].Y1 = this.lineForVScale.Y1 + chartSegmentation / 40.0 - chartSegmentation * i;
    			this.tickLines[i].Y2 = this.tickLines[i].Y1;
    		}
    	}
    }
}
