using System.Security.Principal;
using Csla.Validation;
using TELLATIA.WinNetStar.Business;
using Xunit;

namespace PartSmartApp.Tests
{
    /// <summary>The rules the pick-list job rests on, through the library's Picklist.</summary>
    public class PicklistRulesTests
    {
        /// <summary>A picklist records its user in LastModifiedBy, which is required: the user that a login sets.</summary>
        public PicklistRulesTests()
        {
            Csla.ApplicationContext.User = new GenericPrincipal(new GenericIdentity("SuperUser"), new string[0]);
        }

        [Fact]
        public void NewPicklistIsInvalidUntilNameAndSourceAreSet()
        {
            Picklist picklist = Picklist.NewPicklist();
            Assert.False(picklist.IsValid);

            picklist.Name = "Order 12";
            Assert.False(picklist.IsValid);
            Assert.Contains("Source", picklist.BrokenRules);

            picklist.Source = "PARTSMART";
            Assert.True(picklist.IsValid);
            Assert.Equal(string.Empty, picklist.BrokenRules);
        }

        [Fact]
        public void SavingAnInvalidPicklistIsRefused()
        {
            Picklist picklist = Picklist.NewPicklist();
            picklist.Name = new string('x', 101);
            picklist.Source = "PARTSMART";

            Assert.Throws<ValidationException>(() => picklist.Save());
            Assert.True(picklist.IsNew);
        }
    }
}
