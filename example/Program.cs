// Does the browser plug-in's part: starts the app, prints its grid, shuts it down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SilverlightApplication19;
using Telerik.Windows.Controls;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            App app = new App();
            // Run returns only after Startup has been raised and the dispatcher queue is empty, so
            // the page and its named grid must exist by then.
            app.Run();
            RadGridView grid = (RadGridView)((FrameworkElement)app.RootVisual).FindName("uxTestGrid");
            // The columns are sorted by DisplayIndex so the headers print in the order the grid
            // shows them, not the order they are declared.
            List<GridViewDataColumn> columns = grid.Columns.OrderBy(column => column.DisplayIndex).ToList();
            Console.WriteLine(string.Join(" | ", columns.Select(column => column.Header)));
            IList rows = (IList)grid.ItemsSource;
            // Only the first three rows are printed; the line after the loop gives the full count.
            for (int i = 0; i < 3; i++)
            {
                object row = rows[i];
                // Each cell is read by reflection from the row property named in the column's
                // binding path, in the same column order as the header line.
                Console.WriteLine(string.Join(" | ", columns.Select(column => row.GetType().GetProperty(column.DataMemberBinding.Path.Path).GetValue(row))));
            }
            Console.WriteLine("{0} rows", rows.Count);
            app.Shutdown();
        }
    }
}
