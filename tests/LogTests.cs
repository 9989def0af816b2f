/*
 * Calls RalroVex.InsertRalroVex directly and reads tbl_vtn_ralrovex back. A message is stored with
 * the error type 'Aplicacion Web'. An empty message is stored as a fixed placeholder text, which
 * is counted before and after the call.
 */
using MeldeVio.BLL.Log;
using Xunit;

namespace Tests
{
    public class LogTests
    {
        [Fact]
        public void InsertRalroVexEscribeElError()
        {
            string mensaje = "prueba " + Db.Unique();
            Assert.True(new RalroVex().InsertRalroVex(mensaje));
            Assert.Equal("Aplicacion Web", Db.Scalar("select tipoerror from tbl_vtn_ralrovex where mensajeerror = @p0", mensaje));
        }

        [Fact]
        public void InsertRalroVexSinMensajeGuardaUnTexto()
        {
            long antes = Db.Count("select count(*) from tbl_vtn_ralrovex where mensajeerror = 'El error no se específico'");
            new RalroVex().InsertRalroVex("");
            Assert.Equal(antes + 1, Db.Count("select count(*) from tbl_vtn_ralrovex where mensajeerror = 'El error no se específico'"));
        }
    }
}
