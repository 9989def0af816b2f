/*
 * Pairs an int IdTipoDia, the same type as in tbl_vtn_Cupos, with DeTipoDia.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_TipoDia
    {
        public int IdTipoDia { get; set; }
        public string DeTipoDia { get; set; }
    }
}
