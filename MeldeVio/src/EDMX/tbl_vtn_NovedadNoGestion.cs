/*
 * Names one reason code by string id with an enabled flag. Two kinds of rows use it:
 * tbl_vtn_NoGestion through IdNovedadNoGestion and tbl_vtn_NovedadNuevo through IdNovedad. Both
 * collections start as empty HashSets.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_NovedadNoGestion
    {
        public tbl_vtn_NovedadNoGestion()
        {
            this.tbl_vtn_NoGestion = new HashSet<tbl_vtn_NoGestion>();
            this.tbl_vtn_NovedadNuevo = new HashSet<tbl_vtn_NovedadNuevo>();
        }

        public string IdNovedadNoGestion { get; set; }
        public string NovedadNoGestion { get; set; }
        public bool Habilitado { get; set; }

        public virtual ICollection<tbl_vtn_NoGestion> tbl_vtn_NoGestion { get; set; }
        public virtual ICollection<tbl_vtn_NovedadNuevo> tbl_vtn_NovedadNuevo { get; set; }
    }
}
