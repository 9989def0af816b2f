/*
 * Pairs an integer product id with a string office id, and links to the related product.
 */
namespace MeldeVio.EDMX
{
    public class tbl_vtn_FlashProductoOficina
    {
        public int IdProducto { get; set; }
        public string IdOficinaVentas { get; set; }
        public virtual tbl_vtn_ProdutoFlashCompetencia tbl_vtn_ProdutoFlashCompetencia { get; set; }
    }
}
