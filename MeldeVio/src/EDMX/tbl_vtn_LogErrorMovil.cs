/*
 * Logs one mobile error text with a user id and an optional date; no navigation ties it to other
 * rows.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_LogErrorMovil
    {
        public long id { get; set; }
        public string error { get; set; }
        public string idusuariomovil { get; set; }
        public Nullable<System.DateTime> fecha { get; set; }
    }
}
