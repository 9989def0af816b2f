/*
 * Holds the available count of one media edition in one warehouse of one distribution centre, with
 * links to both.
 */
namespace MeldeVio.EDMX
{
    public class tbl_vtn_Inventarios
    {
        public string IdCentroDistribucion { get; set; }
        public string IdAlmacen { get; set; }
        public string IdEdicionMedios { get; set; }
        public int CantidadDisponible { get; set; }

        public virtual tbl_vtn_Almacen tbl_vtn_Almacen { get; set; }
        public virtual tbl_vtn_CentroDistribucion tbl_vtn_CentroDistribucion { get; set; }
    }
}
