/*
 * Offers a single operation, inserting a cheque: a ChequeModel is mapped with AutoMapper to a
 * tbl_vtn_Cheque entity and passed to Cheque.InsertCheque. Any exception is passed as text to
 * log.InsertRalroVex, and the method then returns false.
 */
using SyraTra.Model;
using MeldeVio.BLL;
using MeldeVio.BLL.Log;
using MeldeVio.EDMX;
using System;

namespace SyraTra.BLL
{
    public class ChequeService
    {
        #region Instancia de clases
        Cheque _cheque = new Cheque();
        RalroVex log = new RalroVex();
        #endregion

        #region METODOS

        #region Insert
        /// <summary>
        /// Insertar información de Cheque
        /// </summary>
        /// <param name="chequeModel"></param>
        /// <returns></returns>
        public bool InsertarChequeService(ChequeModel chequeModel)
        {
            try
            {
                if (chequeModel != null)
                {
                    // The configuration is rebuilt on each call and matches ChequeModel properties
                    // to tbl_vtn_Cheque by name.
                    var config = new AutoMapper.MapperConfiguration(cfg =>
                    {
                        cfg.CreateMap<ChequeModel, tbl_vtn_Cheque>();
                    });

                    var mapper = config.CreateMapper();

                    var cheque = mapper.Map<ChequeModel, tbl_vtn_Cheque>(chequeModel);

                    // True only when InsertCheque reports success; a null model or a false answer
                    // returns false without logging.
                    if (_cheque.InsertCheque(cheque))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.InsertRalroVex("Proyecto: SyraTra - Clase: ChequeService - Método: InsertarChequeService - Error: " + ex.Message + " INNER: " + (ex.InnerException == null ? "No hay inner" : ex.InnerException.ToString()));
            }

            return false;
        }
        #endregion

        #endregion

    }
}
