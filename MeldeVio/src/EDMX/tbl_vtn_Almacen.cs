/*
 * Entity with four string columns: its id, a distribution center id, a name and a responsible
 * party.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_Almacen
    {
        public string IdAlmacen { get; set; }
        public string IdCentroDistribucion { get; set; }
        public string Almacen { get; set; }
        public string Responsable { get; set; }
    }
}
