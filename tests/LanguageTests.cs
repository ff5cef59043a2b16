using System.Globalization;
using id.Language;
using Xunit;

namespace Tests
{
    public class LanguageTests
    {
        [Fact]
        public void PropertiesReturnTheNeutralTextInAnyCulture()
        {
            Assert.Equal("Clave incorrecta, intente nuevamente", Resources.CalveIncorrectaIntenteNuevamente);
            Resources.Culture = new CultureInfo("pt-BR");
            try
            {
                Assert.Equal("Aceptar", Resources.Aceptar);
            }
            finally
            {
                Resources.Culture = null;
            }
        }
    }
}
