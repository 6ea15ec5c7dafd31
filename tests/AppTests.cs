/*
 * Run the App through the stubbed runtime and check what start-up, the page's
 * ApplyListDescriptorSet and the unhandled-exception path produce. Start-up must leave the view
 * model as the page's DataContext, its 500-row Data as the grid's ItemsSource, and three read-only
 * columns. Re-applying descriptors must clear the filter, sort and group descriptors, keep the
 * columns and supply a new row list. A throwing work item queued on the dispatcher must come out
 * as a script on standard error. The Grid and AssertColumns helpers are shared by the first two
 * tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using SilverlightApplication19;
using Telerik.Windows.Controls;
using Xunit;

namespace Tests
{
    // Deployment.Current is one per process, so every test that runs the app stays in this class.
    public class AppTests
    {
        private static RadGridView Grid(App app)
        {
            return (RadGridView)((FrameworkElement)app.RootVisual).FindName("uxTestGrid");
        }

        private static void AssertColumns(RadGridView grid)
        {
            // Declared order is Field 1, 2, 3, but DisplayIndex puts Field 2 first, so every later
            // check follows display order: Field 2 is 250 wide and centered, Field 3 is 300 and
            // right-aligned, and Field 1 is 200 and left-aligned.
            Assert.Equal(new object[] { "Field 1", "Field 2", "Field 3" }, grid.Columns.Select(column => column.Header));
            List<GridViewDataColumn> shown = grid.Columns.OrderBy(column => column.DisplayIndex).ToList();
            Assert.Equal(new object[] { "Field 2", "Field 3", "Field 1" }, shown.Select(column => column.Header));
            Assert.Equal(new double[] { 250, 300, 200 }, shown.Select(column => column.Width));
            Assert.Equal(new[] { TextAlignment.Center, TextAlignment.Right, TextAlignment.Left }, shown.Select(column => column.TextAlignment));
            Assert.Equal(new[] { "Field2", "Field3", "Field1" }, shown.Select(column => column.DataMemberBinding.Path.Path));
            Assert.All(shown, column => Assert.True(column.IsReadOnly));
        }

        [Fact]
        public void StartShowsTheViewModelsRowsInTheGrid()
        {
            App app = new App();
            bool exited = false;
            app.Exit += delegate { exited = true; };
            app.Run();

            MainPage page = Assert.IsType<MainPage>(app.RootVisual);
            MainPageViewModel viewModel = Assert.IsType<MainPageViewModel>(page.DataContext);
            RadGridView grid = Grid(app);
            Assert.Same(viewModel.Data, grid.ItemsSource);
            Assert.Equal(500, viewModel.Data.Count);
            Assert.Equal("Field 1 for Row 0", viewModel.Data[0].Field1);
            Assert.Equal("Field 3 for Row 499", viewModel.Data[499].Field3);
            AssertColumns(grid);

            app.Shutdown();
            Assert.True(exited);
        }

        [Fact]
        public void ApplyListDescriptorSetStartsOver()
        {
            App app = new App();
            app.Run();
            MainPage page = (MainPage)app.RootVisual;
            RadGridView grid = Grid(app);
            // The first list is kept so the test can show that ApplyListDescriptorSet replaces
            // ItemsSource with a new list instead of refilling it.
            object first = grid.ItemsSource;
            // Dummy descriptors are added so that emptying the three lists can be observed.
            grid.FilterDescriptors.Add(new object());
            grid.SortDescriptors.Add(new object());
            grid.GroupDescriptors.Add(new object());

            page.ApplyListDescriptorSet();

            Assert.Empty(grid.FilterDescriptors);
            Assert.Empty(grid.SortDescriptors);
            Assert.Empty(grid.GroupDescriptors);
            // A count of exactly 3 shows that re-applying does not add the columns a second time.
            Assert.Equal(3, grid.Columns.Count);
            AssertColumns(grid);
            Assert.NotSame(first, grid.ItemsSource);
            Assert.Equal(500, grid.ItemsSource.Cast<object>().Count());
        }

        [Fact]
        public void UnhandledErrorIsReportedToThePage()
        {
            TextWriter before = Console.Error;
            StringWriter error = new StringWriter();
            Console.SetError(error);
            try
            {
                // The work is queued before Run, so it runs in Run's dispatcher loop after Startup
                // and its exception goes through UnhandledException. Because the stub rethrows
                // whatever is not marked Handled, Run returning normally proves a handler marked
                // it.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { throw new InvalidOperationException("a \"quoted\"\r\nline"); });
                new App().Run();
            }
            finally
            {
                // Standard error is restored in finally so later tests write to the real stream
                // even when Run throws.
                Console.SetError(before);
            }

            string script = error.ToString().Trim();
            // The expected text shows the message's double quotes turned into single quotes and
            // its CRLF into a literal \n escape, so the message fits inside a JavaScript string
            // literal.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'quoted'\\nline", script);
            Assert.EndsWith("\");", script);
        }
    }
}
