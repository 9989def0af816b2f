/*
 * Declares tbl_vtn_TipoOperacion with no properties, so it stores nothing.
 */
using System;

namespace MeldeVio.EDMX
{
    public class tbl_vtn_TipoOperacion
    {
    }
}
