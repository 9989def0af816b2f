/*
 * Has the same shape as tbl_vtn_MaterialPopCompetencia: a string id, a name, and an initially
 * empty set of data-update rows.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_MaterialPopGaltatro
    {
        public tbl_vtn_MaterialPopGaltatro()
        {
            this.tbl_vtn_ActualizacionDatos = new HashSet<tbl_vtn_ActualizacionDatos>();
        }

        public string IdMaterialPopGaltatro { get; set; }
        public string MaterialPopGaltatro { get; set; }

        public virtual ICollection<tbl_vtn_ActualizacionDatos> tbl_vtn_ActualizacionDatos { get; set; }
    }
}
