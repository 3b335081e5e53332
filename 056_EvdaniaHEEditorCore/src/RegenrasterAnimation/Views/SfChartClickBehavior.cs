/*
 * Chart behavior that turns a left click into the date at that point of the primary axis and
 * passes it to ClickCommand when the command can execute.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Syncfusion.UI.Xaml.Charts;

namespace Evdania.HE_Editor.Core.RegenrasterAnimation.Views;

public class SfChartClickBehavior : ChartBehavior
{
    public ICommand ClickCommand
    {
        get => (ICommand)GetValue(ClickCommandProperty);
        set => SetValue(ClickCommandProperty, value);
    }

    public static readonly DependencyProperty ClickCommandProperty =
        DependencyProperty.Register(nameof(ClickCommand), typeof(ICommand), typeof(SfChartClickBehavior));

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        var clickPoint = e.GetPosition(ChartArea.PrimaryAxis);
        // The axis value is an OLE Automation date number, hence FromOADate.
        var xValue = DateTime.FromOADate(ChartArea.PointToValue(ChartArea.PrimaryAxis, clickPoint));

        if (ClickCommand?.CanExecute(xValue) ?? false) ClickCommand.Execute(xValue);

        // The base handler still runs so the chart's own click handling continues.
        base.OnMouseLeftButtonDown(e);
    }
}
