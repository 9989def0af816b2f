/*
 * Holds one attendance record for an order as plain strings: the person's ID and names, the
 * attendance and shortfall values, a note, and the device user, coordinates and start and end
 * times.
 */
namespace CymeRia.Models
{
    /// <summary>
    /// Attendance of a delivery person, as a seller's device sends it.
    /// </summary>
    public class ControlAsistencia
    {
        public string IdPedido { get; set; }

        public string Cedula { get; set; }

        public string Nombre { get; set; }

        public string Apellido { get; set; }

        public string Asistencia { get; set; }

        public string Faltante { get; set; }

        public string Observacion { get; set; }

        public string IdUsuarioMovil { get; set; }

        public string Latitud { get; set; }

        public string Longitud { get; set; }

        public string FechaInicioMovil { get; set; }

        public string FechaFinMovil { get; set; }
    }
}
