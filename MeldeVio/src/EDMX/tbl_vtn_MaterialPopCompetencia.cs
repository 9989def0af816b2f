/*
 * Names one material by string id and text, and lists the data-update rows that refer to it,
 * starting that list as an empty HashSet.
 */
using System.Collections.Generic;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_MaterialPopCompetencia
    {
        public tbl_vtn_MaterialPopCompetencia()
        {
            this.tbl_vtn_ActualizacionDatos = new HashSet<tbl_vtn_ActualizacionDatos>();
        }

        public string IdMaterialPopCompetencia { get; set; }
        public string MaterialPopCompetencia { get; set; }

        public virtual ICollection<tbl_vtn_ActualizacionDatos> tbl_vtn_ActualizacionDatos { get; set; }
    }
}
