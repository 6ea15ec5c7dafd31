/*
 * Builds the page's view model, makes it the DataContext, and then sets up the grid in a single
 * deferred refresh. Inside that refresh it fills the view model with 500 generated rows, rebuilds
 * three read-only text columns in a custom display order, and clears any filter, sort and group
 * descriptors. SetupData writes to ViewModel, so the view model must exist before
 * ApplyListDescriptorSet runs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Data;
using Telerik.Windows.Controls;

namespace SilverlightApplication19
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            ViewModel = new MainPageViewModel();
            this.DataContext = ViewModel;
            // This must follow the ViewModel assignment, because SetupData writes ViewModel.Data
            // and would throw NullReferenceException on a null field.
            this.ApplyListDescriptorSet();
        }

        private MainPageViewModel ViewModel;

        /// <summary>
        /// This is public and can run again. Each call replaces the data and columns rather than
        /// adding to them.
        /// </summary>
        public void ApplyListDescriptorSet()
        {
            // Using this block defers refresh calls until the end of the block, 
            // at which time only a single refresh occurs.
            using (this.uxTestGrid.DeferRefresh())
            {

                // Data and columns are both replaced inside the deferred block, so the grid
                // refreshes once for the pair.
                SetupData();
                SetupColumns();

                // Reset state
                this.uxTestGrid.FilterDescriptors.Clear();
                this.uxTestGrid.SortDescriptors.Clear();
                this.uxTestGrid.GroupDescriptors.Clear();
            }
        }

        private void SetupColumns()
        {
            // Clearing first keeps repeated calls from stacking duplicate columns.
            this.uxTestGrid.Columns.Clear();

            GridViewDataColumn col1 = new GridViewDataColumn()
            {
                Header = "Field 1",
                Width = 200,
                TextAlignment = TextAlignment.Left,
                TextWrapping = TextWrapping.Wrap,
                DataType = typeof(string),
                IsReadOnly = true,
                DataMemberBinding = new Binding() { Path = new PropertyPath("Field1") }
            };

            GridViewDataColumn col2 = new GridViewDataColumn()
            {
                Header = "Field 2",
                Width = 250,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                DataType = typeof(string),
                IsReadOnly = true,
                DataMemberBinding = new Binding() { Path = new PropertyPath("Field2") }
            };

            GridViewDataColumn col3 = new GridViewDataColumn()
            {
                Header = "Field 3",
                Width = 300,
                TextAlignment = TextAlignment.Right,
                TextWrapping = TextWrapping.Wrap,
                DataType = typeof(string),
                IsReadOnly = true,
                DataMemberBinding = new Binding() { Path = new PropertyPath("Field3") }
            };

            this.uxTestGrid.Columns.Add(col1);
            this.uxTestGrid.Columns.Add(col2);
            this.uxTestGrid.Columns.Add(col3);

            // The Columns collection keeps the order col1, col2, col3, but on screen they appear
            // as Field 2, Field 3, Field 1.
            col2.DisplayIndex = 0;
            col3.DisplayIndex = 1;
            col1.DisplayIndex = 2;
        }

        private void SetupData()
        {
            List<MainPageViewModel.RowItem> data = new List<MainPageViewModel.RowItem>();

            // This generates rows 0 through 499. For example, i = 7 gives "Field 1 for Row 7" and
            // "Details for Row 7". Details has no column here.
            for (int i = 0; i < 500; i++)
            {

                MainPageViewModel.RowItem row = new MainPageViewModel.RowItem()
                {
                    Field1 = string.Format("Field 1 for Row {0}", i),
                    Field2 = string.Format("Field 2 for Row {0}", i),
                    Field3 = string.Format("Field 3 for Row {0}", i),
                    Details = string.Format("Details for Row {0}", i)
                };

                data.Add(row);
            }

            // A new list is built on every call, so the reference always differs and the setter
            // raises PropertyChanged for Data.
            this.ViewModel.Data = data;
        }
    }
}
