/*
 * Lists one competitor-flash event type by integer id, with a name, a description, an enabled flag
 * and the sale entries that refer to it through their IdNovedad.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_NovedadFlashCompetencia
    {
        public tbl_vtn_NovedadFlashCompetencia()
        {
            this.tbl_vtn_FlashVentaCompetencia = new HashSet<tbl_vtn_FlashVentaCompetencia>();
        }

        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public bool Habilitado { get; set; }

        public virtual ICollection<tbl_vtn_FlashVentaCompetencia> tbl_vtn_FlashVentaCompetencia { get; set; }
    }
}
