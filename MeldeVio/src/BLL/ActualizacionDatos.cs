/*
 * Applies lists of point-of-sale records sent from mobile devices to the
 * tbl_vtn_ActualizacionDatos table, and checks whether a client already has a row. The update
 * method changes existing rows matched by IdCliente, and the insert method adds new ones. Both
 * write methods wrap the whole list in a TransactionScope with one context and save after each
 * record. They commit only when every record has gone through, so a single failure discards the
 * whole batch. Each call opens and disposes its own context, and the logger field is the only
 * state the methods share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeVio.EDMX;
using System.Data.Entity;
using System.Transactions;
using MeldeVio.BLL.Log;

namespace MeldeVio.BLL
{
    /// <summary>
    /// Writes point-of-sale field updates sent from mobile devices. Each public method catches
    /// every exception, logs it through RalroVex and reports failure as false, so callers never see
    /// the exception itself.
    /// </summary>
    public class ActualizacionDatos
    {
        /// <summary>
        /// Logger used by every method's catch block.
        /// </summary>
        RalroVex log = new RalroVex();

        /// <summary>
        /// Overwrites the stored row for each incoming client with the device's values and replaces
        /// its material and publication links. Returns true only after every record is saved and
        /// the scope is completed; an empty list saves nothing and still returns true.
        /// </summary>
        public bool UpdateActualizacionDatos(List<tbl_vtn_ActualizacionDatos> actualizacionDatos)
        {
            try
            {
                // The context is created inside the scope so its connection enlists in the ambient
                // transaction; the per-record SaveChanges calls below are then rolled back
                // together if the scope is disposed without Complete.
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                    {
                        foreach (tbl_vtn_ActualizacionDatos actualizacion in actualizacionDatos)
                        {
                            // The first row with the same IdCliente is the one updated. If none
                            // exists, acd is null, the next assignment throws, and the catch logs
                            // it and returns false with nothing committed.
                            tbl_vtn_ActualizacionDatos acd = ctx.tbl_vtn_ActualizacionDatos.Where(ad => ad.IdCliente == actualizacion.IdCliente).FirstOrDefault();

                            acd.Area = actualizacion.Area;
                            acd.AtiendeDomicilio = actualizacion.AtiendeDomicilio;
                            acd.DiaCierreDomingo = actualizacion.DiaCierreDomingo;
                            acd.DiaCierreJueves = actualizacion.DiaCierreJueves;
                            acd.DiaCierreLunes = actualizacion.DiaCierreLunes;
                            acd.DiaCierreMartes = actualizacion.DiaCierreMartes;
                            acd.DiaCierreMiercoles = actualizacion.DiaCierreMiercoles;
                            acd.DiaCierreSabado = actualizacion.DiaCierreSabado;
                            acd.DiaCierreViernes = actualizacion.DiaCierreViernes;
                            acd.Direccion = actualizacion.Direccion;                            

                            // These flags are set here whatever the device sent, marking the row
                            // as uploaded without error.
                            acd.EnviadoServidor = true;
                            acd.ErrorSubida = false;
                            acd.ErrorSubidaDescripcion = String.Empty;

                            acd.ExhibicionGaltatro = actualizacion.ExhibicionGaltatro;
                            // Convert.ToDateTime turns a null into DateTime.MinValue.
                            acd.FechaEnvioServidor = Convert.ToDateTime(actualizacion.FechaEnvioServidor);
                            acd.FechaFinMovil = Convert.ToDateTime(actualizacion.FechaFinMovil);
                            acd.FechaInicioMovil = Convert.ToDateTime(actualizacion.FechaInicioMovil);
                            acd.FechaRecepcionMovil = Convert.ToDateTime(actualizacion.FechaRecepcionMovil);
                            acd.HorarioApertura = actualizacion.HorarioApertura;
                            acd.HorarioCierre = actualizacion.HorarioCierre;
                            acd.IdUsuarioMovil = actualizacion.IdUsuarioMovil;
                            acd.Latitud = actualizacion.Latitud;
                            acd.Longitud = actualizacion.Longitud;
                            acd.Propietario = actualizacion.Propietario;
                            acd.RecibidoMovil = true;
                            acd.Ruta = actualizacion.Ruta;
                            acd.Rutero = actualizacion.Rutero;
                            acd.SectorInfluencia = actualizacion.SectorInfluencia;
                            acd.Telefono = actualizacion.Telefono;
                            acd.TipoEstablecimiento = actualizacion.TipoEstablecimiento;
                            acd.FechaEnvioServidor = DateTime.Now; //fecha envio al servidor

                            // Each link set is cleared and rebuilt, so the stored links are
                            // replaced by those the device listed rather than merged with them.
                            // Find loads each item by key from this context, looking at already
                            // tracked entities before querying the database.
                            acd.tbl_vtn_MaterialPopGaltatro.Clear();
                            foreach (tbl_vtn_MaterialPopGaltatro material in actualizacion.tbl_vtn_MaterialPopGaltatro)
                            {
                                acd.tbl_vtn_MaterialPopGaltatro.Add(ctx.tbl_vtn_MaterialPopGaltatro.Find(material.IdMaterialPopGaltatro));
                            }

                            acd.tbl_vtn_MaterialPopCompetencia.Clear();
                            foreach (tbl_vtn_MaterialPopCompetencia material in actualizacion.tbl_vtn_MaterialPopCompetencia)
                            {
                                acd.tbl_vtn_MaterialPopCompetencia.Add(ctx.tbl_vtn_MaterialPopCompetencia.Find(material.IdMaterialPopCompetencia));
                            }

                            acd.tbl_vtn_Publicacion.Clear();
                            foreach (tbl_vtn_Publicacion publicacion in actualizacion.tbl_vtn_Publicacion)
                            {
                                acd.tbl_vtn_Publicacion.Add(ctx.tbl_vtn_Publicacion.Find(publicacion.IdPublicacion));
                            }

                            // Marking the entry Modified makes SaveChanges write every scalar
                            // column of the row from acd.
                            ctx.tbl_vtn_ActualizacionDatos.Attach(acd);
                            ctx.Entry(acd).State = EntityState.Modified;
                            ctx.SaveChanges();
                        }

                        // Complete is reached only when no record threw; disposing the scope
                        // afterwards commits all the records at once.
                        scope.Complete();

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                // The log line carries the outer message and, when present, the full text of the
                // inner exception.
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ActualizacionDatos - Método: UpdateActualizacionDatos - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Inserts each incoming record as a new row, stamping FechaEnvioServidor with the server
        /// clock before saving. As in the update, all rows are committed together or none are, and
        /// an empty list returns true.
        /// </summary>
        public bool InsertActualizacionDatos(List<tbl_vtn_ActualizacionDatos> actualizacionDatos)
        {
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                    {
                        foreach (tbl_vtn_ActualizacionDatos act in actualizacionDatos)
                        {
                            act.FechaEnvioServidor = DateTime.Now;//fecha envio al servidor
                            ctx.tbl_vtn_ActualizacionDatos.Attach(act);
                            // Add puts the record in the Added state, so SaveChanges issues an
                            // insert for it.
                            ctx.tbl_vtn_ActualizacionDatos.Add(act);
                            ctx.SaveChanges();
                        }

                        scope.Complete();

                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ActualizacionDatos - Método: InsertActualizacionDatos - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }

        /// <summary>
        /// Reports whether any row exists for the given client. False covers both no matching row
        /// and a failed query, which the caller cannot tell apart except through the log.
        /// </summary>
        public bool SelectActualizacionDatosXCliente(string idCliente)
        {
            try
            {
                using (ist_ralnenoEntities ctx = new ist_ralnenoEntities())
                {
                    tbl_vtn_ActualizacionDatos acd = ctx.tbl_vtn_ActualizacionDatos.Where(ad => ad.IdCliente == idCliente).FirstOrDefault();
                    if (acd != null)
                        return true;
                }
            }
            catch (Exception e)
            {
                log.InsertRalroVex("Proyecto: MeldeVio - Clase: ActualizacionDatos - Método: InsertActualizacionDatos - Error: " + e.Message + " INNER: " + (e.InnerException != null ? e.InnerException.ToString() : "No hay inner"));
            }

            return false;
        }
    }
}
