/*
 * Per-order audit record in which the not-sent support and quantity counts are nullable but the
 * sent counts must always hold a value.
 */
namespace MeldeVio.EDMX
{
    using System;
    
    public partial class audit_relacionpedidoerrores
    {
        public Nullable<decimal> IdPedido { get; set; }
        public Nullable<int> SoporteNoEnviado { get; set; }
        public Nullable<int> CantidadNoEnviada { get; set; }
        public int SoporteEnviado { get; set; }
        public int CantidadEnviada { get; set; }
    }
}
