/*
 * Declares tbl_vtn_TipoDia_SAP with no members, so it holds no values.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_TipoDia_SAP
    {
    }
}
