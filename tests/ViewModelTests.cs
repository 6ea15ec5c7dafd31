/*
 * Checks that MainPageViewModel and its RowItem raise PropertyChanged, with the property's name,
 * only when a property receives a value not equal to its current one.
 */
using System.Collections.Generic;
using SilverlightApplication19;
using Xunit;

namespace Tests
{
    public class ViewModelTests
    {
        [Fact]
        public void ANewValueNotifiesAndAnEqualOneDoesNot()
        {
            MainPageViewModel viewModel = new MainPageViewModel();
            MainPageViewModel.RowItem row = new MainPageViewModel.RowItem();
            List<string> names = new List<string>();
            viewModel.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            row.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            List<MainPageViewModel.RowItem> data = new List<MainPageViewModel.RowItem>();
            viewModel.Data = data;
            // Assigning the same list again must raise no second Data event.
            viewModel.Data = data;
            row.Field1 = "a";
            row.Field2 = "b";
            row.Field3 = "c";
            row.Details = "d";
            // new string makes a separate instance equal to "a", so no event here shows that
            // values are compared by equality, not by reference.
            row.Field1 = new string('a', 1);
            row.Details = new string('d', 1);
            Assert.Equal(new[] { "Data", "Field1", "Field2", "Field3", "Details" }, names);

            // With no handler attached, a change raises nothing and throws nothing.
            new MainPageViewModel.RowItem().Field2 = "b";
        }
    }
}
