/*
 * Tests that a new CommonViewModel starts with fixed defaults and that a subclass can override
 * Init and PerformAction. PaymentViewModel changes maxRows in Init and records PerformAction in a
 * flag, so the second test can tell that its overrides ran.
 */
using DalsaVan.Models;
using Xunit;

namespace CommonViewModels.Tests
{
    public class CommonViewModelTests
    {
        private class PaymentViewModel : CommonViewModel
        {
            public bool Acted { get; set; }

            protected override void Init()
            {
                // The base defaults are set first, so the maxRows set after them wins while
                // CurUser still comes from the base.
                base.Init();
                maxRows = 20;
            }

            public override void PerformAction()
            {
                Acted = true;
            }
        }

        [Fact]
        public void NewModelHasItsDefaults()
        {
            var model = new CommonViewModel();
            Assert.Equal(1, model.CurrentPageIndex);
            Assert.Equal(5, model.maxRows);
            Assert.Equal("sampleuser", model.CurUser);
            Assert.Equal(string.Empty, model.EventCommand);
            Assert.Equal(string.Empty, model.successMsg);
            Assert.Equal(string.Empty, model.failureMsg);
            Assert.Empty(model.ValidationErrors);
            Assert.NotNull(model.NBRMgr);
            Assert.NotNull(model.PSPMgr);
            Assert.NotNull(model.PaymentMgr);
        }

        [Fact]
        public void SubclassOverridesRun()
        {
            var model = new PaymentViewModel();
            model.PerformAction();
            Assert.Equal(20, model.maxRows);
            // The overridden PerformAction sets only Acted, so maxRows being 20 shows that Init
            // ran when the model was built.
            Assert.Equal("sampleuser", model.CurUser);
            Assert.True(model.Acted);
        }
    }
}
