/*
 * Checks at run time that the localization designer classes and the internal resources class find
 * their embedded resources. Each string property must return text, one format string is compared
 * with its exact French output, and one bitmap is read by reflection and measured.
 */
using System.Drawing;
using System.Reflection;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Models;
using Xunit;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void DesignerClassesFindTheirEmbeddedResources()
        {
            Assert.False(string.IsNullOrEmpty(Messages.Progress_PleaseWait));
            // With arguments 1 and 3 the format must give this exact sentence, which pins both the
            // resource text and the order of its two placeholders.
            Assert.Equal("Nouveau document (pages 1 à 3).", string.Format(Messages.PrintProcessing_NewDocument, 1, 3));
            Assert.False(string.IsNullOrEmpty(ExceptionView.Retry_Label));
            Assert.False(string.IsNullOrEmpty(SelectPrinterView.Window_Title));
            Assert.False(string.IsNullOrEmpty(ConfigurationView.Progress_SavingConfiguration));
            Assert.False(string.IsNullOrEmpty(ProxyConnectionView.Error_AccountUndefined));
            Assert.False(string.IsNullOrEmpty(ApplicationLogView.Progress_QueryingEvents));
            Assert.False(string.IsNullOrEmpty(PrintersServiceMessages.InstallationEnded));

            // Properties.Resources is internal: its bitmaps are read through the designer's own property.
            PropertyInfo bomb16 = typeof(Messages).Assembly.GetType("CALRITRA.Compagnons.VALMETOR.Properties.Resources")
                                                  .GetProperty("bomb16", BindingFlags.NonPublic | BindingFlags.Static);
            // GetValue takes null because the property is static, and the bitmap is disposed once
            // its width is checked.
            using (var image = (Bitmap)bomb16.GetValue(null))
            {
                Assert.Equal(16, image.Width);
            }
        }
    }
}
