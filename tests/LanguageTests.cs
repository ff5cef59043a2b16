/*
 * Checks that the resource properties return the neutral Spanish texts, both by default and with
 * the culture set to pt-BR. It also checks that every public static string property is non-empty.
 * Resources.Culture is shared static state, so it is reset to null at the end.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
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
                Assert.Equal("Contraseña", Resources.Contraseña);
                Assert.Equal("Por favor ingrese la contraseña", Resources.PorFavorIngreseContraseña);
                // Reflection picks up every public static string property, so any resource with an
                // empty or null text fails the test.
                var properties = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string));
                Assert.All(properties, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
            }
            finally
            {
                Resources.Culture = null;
            }
        }
    }
}
