/*
 * Maps a group filter item view model to two labelled commands, one adding a nested group and one
 * adding a condition, for a one-way binding; any other value yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using alnevan.reporting.Filtering;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report;

public class GroupFilterCommandsConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if(value is GroupFilterItemViewModel gfivm)
        {
            return new CommandViewModel[] 
            { 
                new CommandViewModel("Group", gfivm.AddGroupCommand),
                new CommandViewModel("Condition", gfivm.AddDataCommand)
            };
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Conversion is one-way, so any binding that writes back fails here.
        throw new NotSupportedException();
    }
}
