using AddinExpress.MSO;
using Xunit;

namespace ZalraZo.Tests
{
	public class AddinModuleTests
	{
		[Fact]
		public void LanguageChosenOnTheRibbonChangesCaptionsAndIsLoadedAtNextStart()
		{
			using (AddinHarness h = new AddinHarness())
			{
				ADXRibbonDropDown selector = h.Control<ADXRibbonDropDown>("UiLangSelector");
				string english = h.Control<ADXRibbonButton>("btnAcctConf").Caption;
				selector.PerformAction(selector.Items.FindIndex(i => i.Id == "DE"));
				string german = h.Control<ADXRibbonButton>("btnAcctConf").Caption;
				Assert.NotEqual(english, german);

				h.Restart();
				Assert.Equal("DE", h.Module.LANGID);
				Assert.Equal(german, h.Control<ADXRibbonButton>("btnAcctConf").Caption);
			}
		}
	}
}
