/*
 * An Entity Framework database-first context that exposes the tables and views mapped in the EDMX
 * as DbSets. It also wraps three database functions: a stored procedure that returns rows, a
 * composable table-valued function, and a procedure run only for its side effect. Each wrapper
 * turns its arguments into ObjectParameters, sending typed NULLs for missing values, and runs the
 * call through the underlying ObjectContext. The model must come from the EDMX metadata named in
 * the connection string, because building it by Code First conventions throws.
 */
namespace MeldeVio.EDMX
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Linq;
    
    public partial class ist_ralnenoEntities : DbContext
    {
        /// <summary>
        /// Resolves the connection string named ist_ralnenoEntities from the application config.
        /// Construction fails to connect if that entry is missing.
        /// </summary>
        public ist_ralnenoEntities()
            : base("name=ist_ralnenoEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it builds the model by Code First conventions.
        /// That happens if the connection string is a plain database string rather than an EDMX
        /// metadata string. Throwing here stops the context from running on an inferred model that
        /// does not match the EDMX mapping.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each DbSet is bound to an entity set of the EDMX model by property name and type.
        /// Queries on these sets are translated to SQL and run when enumerated. Being virtual, the
        /// sets can be overridden, for example by a mock or proxy.
        /// </summary>
        public virtual DbSet<tbl_vtn_ActualizacionDatos> tbl_vtn_ActualizacionDatos { get; set; }
        public virtual DbSet<tbl_vtn_Almacen> tbl_vtn_Almacen { get; set; }
        public virtual DbSet<tbl_vtn_AperturaRevendedor> tbl_vtn_AperturaRevendedor { get; set; }
        public virtual DbSet<tbl_vtn_Banco> tbl_vtn_Banco { get; set; }
        public virtual DbSet<tbl_vtn_CanalDistribucion> tbl_vtn_CanalDistribucion { get; set; }
        public virtual DbSet<tbl_vtn_CausalOperacion> tbl_vtn_CausalOperacion { get; set; }
        public virtual DbSet<tbl_vtn_CentroDistribucion> tbl_vtn_CentroDistribucion { get; set; }
        public virtual DbSet<tbl_vtn_Cheque> tbl_vtn_Cheque { get; set; }
        public virtual DbSet<tbl_vtn_CierreRevendedor> tbl_vtn_CierreRevendedor { get; set; }
        public virtual DbSet<tbl_vtn_Ciudad> tbl_vtn_Ciudad { get; set; }
        public virtual DbSet<tbl_vtn_ClaseApertura> tbl_vtn_ClaseApertura { get; set; }
        public virtual DbSet<tbl_vtn_Cliente> tbl_vtn_Cliente { get; set; }
        public virtual DbSet<tbl_vtn_ClienteNuevo> tbl_vtn_ClienteNuevo { get; set; }
        public virtual DbSet<tbl_vtn_ClienteProspecto> tbl_vtn_ClienteProspecto { get; set; }
        public virtual DbSet<tbl_vtn_Configuracion> tbl_vtn_Configuracion { get; set; }
        public virtual DbSet<tbl_vtn_Consignacion> tbl_vtn_Consignacion { get; set; }
        public virtual DbSet<tbl_vtn_ConsignacionPago> tbl_vtn_ConsignacionPago { get; set; }
        public virtual DbSet<tbl_vtn_ControlAsistencia> tbl_vtn_ControlAsistencia { get; set; }
        public virtual DbSet<tbl_vtn_Correo> tbl_vtn_Correo { get; set; }
        public virtual DbSet<tbl_vtn_CorreoCanalDistribucion> tbl_vtn_CorreoCanalDistribucion { get; set; }
        public virtual DbSet<tbl_vtn_CorreoOficinaVentas> tbl_vtn_CorreoOficinaVentas { get; set; }
        public virtual DbSet<tbl_vtn_Cuenta> tbl_vtn_Cuenta { get; set; }
        public virtual DbSet<tbl_vtn_Cupos> tbl_vtn_Cupos { get; set; }
        public virtual DbSet<tbl_vtn_Departamento> tbl_vtn_Departamento { get; set; }
        public virtual DbSet<tbl_vtn_DescripcionTipoDia> tbl_vtn_DescripcionTipoDia { get; set; }
        public virtual DbSet<tbl_vtn_DiasDestinatarioMercancia> tbl_vtn_DiasDestinatarioMercancia { get; set; }
        public virtual DbSet<tbl_vtn_EdicionMedios> tbl_vtn_EdicionMedios { get; set; }
        public virtual DbSet<tbl_vtn_Factura> tbl_vtn_Factura { get; set; }
        public virtual DbSet<tbl_vtn_FechasDevolucion> tbl_vtn_FechasDevolucion { get; set; }
        public virtual DbSet<tbl_vtn_FlashVentaCompetencia> tbl_vtn_FlashVentaCompetencia { get; set; }
        public virtual DbSet<tbl_vtn_FlashVentaPropio> tbl_vtn_FlashVentaPropio { get; set; }
        public virtual DbSet<tbl_vtn_GrupoClientes> tbl_vtn_GrupoClientes { get; set; }
        public virtual DbSet<tbl_vtn_GrupoVendedor> tbl_vtn_GrupoVendedor { get; set; }
        public virtual DbSet<tbl_vtn_Inventarios> tbl_vtn_Inventarios { get; set; }
        public virtual DbSet<tbl_vtn_log> tbl_vtn_log { get; set; }
        public virtual DbSet<tbl_vtn_LogErrorMovil> tbl_vtn_LogErrorMovil { get; set; }
        public virtual DbSet<tbl_vtn_RalroVex> tbl_vtn_RalroVex { get; set; }
        public virtual DbSet<tbl_vtn_LogSincronizacion> tbl_vtn_LogSincronizacion { get; set; }
        public virtual DbSet<tbl_vtn_LogSincronizacionSuscripciones> tbl_vtn_LogSincronizacionSuscripciones { get; set; }
        public virtual DbSet<tbl_vtn_MargenMicroaliado> tbl_vtn_MargenMicroaliado { get; set; }
        public virtual DbSet<tbl_vtn_MaterialPopGaltatro> tbl_vtn_MaterialPopGaltatro { get; set; }
        public virtual DbSet<tbl_vtn_MaterialPopCompetencia> tbl_vtn_MaterialPopCompetencia { get; set; }
        public virtual DbSet<tbl_vtn_Mensaje> tbl_vtn_Mensaje { get; set; }
        public virtual DbSet<tbl_vtn_MensajeDestinatario> tbl_vtn_MensajeDestinatario { get; set; }
        public virtual DbSet<tbl_vtn_NoGestion> tbl_vtn_NoGestion { get; set; }
        public virtual DbSet<tbl_vtn_NovedadFlashCompetencia> tbl_vtn_NovedadFlashCompetencia { get; set; }
        public virtual DbSet<tbl_vtn_NovedadNoGestion> tbl_vtn_NovedadNoGestion { get; set; }
        public virtual DbSet<tbl_vtn_NovedadNuevo> tbl_vtn_NovedadNuevo { get; set; }
        public virtual DbSet<tbl_vtn_OficinaVentas> tbl_vtn_OficinaVentas { get; set; }
        public virtual DbSet<tbl_vtn_OrganizacionVentas> tbl_vtn_OrganizacionVentas { get; set; }
        public virtual DbSet<tbl_vtn_Pagos> tbl_vtn_Pagos { get; set; }
        public virtual DbSet<tbl_vtn_Pedido_Auditoria> tbl_vtn_Pedido_Auditoria { get; set; }
        public virtual DbSet<tbl_vtn_Presupuesto> tbl_vtn_Presupuesto { get; set; }
        public virtual DbSet<tbl_vtn_Producto> tbl_vtn_Producto { get; set; }
        public virtual DbSet<tbl_vtn_ProductoPrecio> tbl_vtn_ProductoPrecio { get; set; }
        public virtual DbSet<tbl_vtn_ProdutoFlashCompetencia> tbl_vtn_ProdutoFlashCompetencia { get; set; }
        public virtual DbSet<tbl_vtn_Publicacion> tbl_vtn_Publicacion { get; set; }
        public virtual DbSet<tbl_vtn_Reclamos> tbl_vtn_Reclamos { get; set; }
        public virtual DbSet<tbl_vtn_Redotacion> tbl_vtn_Redotacion { get; set; }
        public virtual DbSet<tbl_vtn_RedotacionVenta> tbl_vtn_RedotacionVenta { get; set; }
        public virtual DbSet<tbl_vtn_ResponsablePago> tbl_vtn_ResponsablePago { get; set; }
        public virtual DbSet<tbl_vtn_Rol> tbl_vtn_Rol { get; set; }
        public virtual DbSet<tbl_vtn_rol_test> tbl_vtn_rol_test { get; set; }
        public virtual DbSet<tbl_vtn_RolMovil> tbl_vtn_RolMovil { get; set; }
        public virtual DbSet<tbl_vtn_RutaRutero> tbl_vtn_RutaRutero { get; set; }
        public virtual DbSet<tbl_vtn_LORVARAError> tbl_vtn_LORVARAError { get; set; }
        public virtual DbSet<tbl_vtn_Sector> tbl_vtn_Sector { get; set; }
        public virtual DbSet<tbl_vtn_SectorInfluencia> tbl_vtn_SectorInfluencia { get; set; }
        public virtual DbSet<tbl_vtn_SoporteImpresion> tbl_vtn_SoporteImpresion { get; set; }
        public virtual DbSet<tbl_vtn_Sucursal> tbl_vtn_Sucursal { get; set; }
        public virtual DbSet<tbl_vtn_TipoDia> tbl_vtn_TipoDia { get; set; }
        public virtual DbSet<tbl_vtn_TipoDocumento> tbl_vtn_TipoDocumento { get; set; }
        public virtual DbSet<tbl_vtn_TipoEstablecimiento> tbl_vtn_TipoEstablecimiento { get; set; }
        public virtual DbSet<tbl_vtn_TipoExhibicion> tbl_vtn_TipoExhibicion { get; set; }
        public virtual DbSet<tbl_vtn_TipoOperacion> tbl_vtn_TipoOperacion { get; set; }
        public virtual DbSet<tbl_vtn_TipoOrden> tbl_vtn_TipoOrden { get; set; }
        public virtual DbSet<tbl_vtn_Tracking> tbl_vtn_Tracking { get; set; }
        public virtual DbSet<tbl_vtn_TrasladoMercancia> tbl_vtn_TrasladoMercancia { get; set; }
        public virtual DbSet<tbl_vtn_UsuarioMovil> tbl_vtn_UsuarioMovil { get; set; }
        public virtual DbSet<tbl_vtn_UsuarioMovilAuditor> tbl_vtn_UsuarioMovilAuditor { get; set; }
        public virtual DbSet<tbl_vtn_UsuarioWeb> tbl_vtn_UsuarioWeb { get; set; }
        public virtual DbSet<tbl_vtn_UsuarioWebRol> tbl_vtn_UsuarioWebRol { get; set; }
        public virtual DbSet<tbl_vtn_ValorMaestroDescarga> tbl_vtn_ValorMaestroDescarga { get; set; }
        public virtual DbSet<tbl_vtn_VentaDevolucionErroresInsercion> tbl_vtn_VentaDevolucionErroresInsercion { get; set; }
        public virtual DbSet<tbl_vtn_VentaNuevo> tbl_vtn_VentaNuevo { get; set; }
        public virtual DbSet<tbl_vtn_ZonaVentas> tbl_vtn_ZonaVentas { get; set; }
        public virtual DbSet<tbl_vtn_CabeceraNotaCobro> tbl_vtn_CabeceraNotaCobro { get; set; }
        public virtual DbSet<tbl_vtn_DetalleNotaCobro> tbl_vtn_DetalleNotaCobro { get; set; }
        public virtual DbSet<tbl_vtn_FlashProductoOficina> tbl_vtn_FlashProductoOficina { get; set; }
        public virtual DbSet<tbl_vtn_pedidoarchivo> tbl_vtn_pedidoarchivo { get; set; }
        public virtual DbSet<tbl_vtn_PedidoBonificacion> tbl_vtn_PedidoBonificacion { get; set; }
        public virtual DbSet<tbl_vtn_TipoDia_SAP> tbl_vtn_TipoDia_SAP { get; set; }
        public virtual DbSet<tbl_vtn_VersionMovil> tbl_vtn_VersionMovil { get; set; }
        public virtual DbSet<audit_relacionpedidoerrores> audit_relacionpedidoerrores { get; set; }
        public virtual DbSet<tbl_vtn_ventadevolucionIMEIInvalido> tbl_vtn_ventadevolucionIMEIInvalido { get; set; }
        public virtual DbSet<tbl_vtn_Pedido> tbl_vtn_Pedido { get; set; }
        public virtual DbSet<tbl_vtn_VentaDevolucion> tbl_vtn_VentaDevolucion { get; set; }
        public virtual DbSet<tbl_vtn_ventadevolucionFueraParametro> tbl_vtn_ventadevolucionFueraParametro { get; set; }
        /// <summary>
        /// Database views are mapped as entity sets too, and they are read through the same query
        /// API as the tables above.
        /// </summary>
        public virtual DbSet<vw_vtn_Inventarios> vw_vtn_Inventarios { get; set; }
        public virtual DbSet<vw_JET_tbl_vtn_SoporteImpresion> vw_JET_tbl_vtn_SoporteImpresion { get; set; }
        public virtual DbSet<vw_vtn_ResumenGestion> vw_vtn_ResumenGestion { get; set; }
        public virtual DbSet<vw_vtn_mvMensajes> vw_vtn_mvMensajes { get; set; }
    
        /// <summary>
        /// Runs the stored procedure with four filter strings and maps each result row to
        /// sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil_Result. The returned ObjectResult
        /// reads from an open data reader and can be enumerated only once, so materialize it, for
        /// example with ToList, before iterating it twice.
        /// </summary>
        public virtual ObjectResult<sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil_Result> sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil(string usuarioMovilOrganizacion, string usuarioMovilOficina, string usuarioMovilGrupo, string usuarioMovilZona)
        {
            // A null argument still yields a parameter, built from the type alone, so the database
            // receives a typed NULL instead of a missing argument. Every parameter in this class
            // follows the same pattern.
            var usuarioMovilOrganizacionParameter = usuarioMovilOrganizacion != null ?
                new ObjectParameter("UsuarioMovilOrganizacion", usuarioMovilOrganizacion) :
                new ObjectParameter("UsuarioMovilOrganizacion", typeof(string));
    
            var usuarioMovilOficinaParameter = usuarioMovilOficina != null ?
                new ObjectParameter("UsuarioMovilOficina", usuarioMovilOficina) :
                new ObjectParameter("UsuarioMovilOficina", typeof(string));
    
            var usuarioMovilGrupoParameter = usuarioMovilGrupo != null ?
                new ObjectParameter("UsuarioMovilGrupo", usuarioMovilGrupo) :
                new ObjectParameter("UsuarioMovilGrupo", typeof(string));
    
            var usuarioMovilZonaParameter = usuarioMovilZona != null ?
                new ObjectParameter("UsuarioMovilZona", usuarioMovilZona) :
                new ObjectParameter("UsuarioMovilZona", typeof(string));
    
            // ExecuteFunction sends the call to the database at once. The names given to the
            // parameters above must match those declared for the function import in the EDMX.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil_Result>("sp_lorvara_ObtenerEstructuraMicroaliadoUsuarioMovil", usuarioMovilOrganizacionParameter, usuarioMovilOficinaParameter, usuarioMovilGrupoParameter, usuarioMovilZonaParameter);
        }
    
        /// <summary>
        /// DbFunction ties this method to the store function in the model's namespace. It can
        /// therefore be used inside LINQ to Entities queries and combined with Where, Join or
        /// Select, which are folded into the same SQL statement.
        /// </summary>
        [DbFunction("ist_ralnenoEntities", "fnGetDevolucionResumenVtn5")]
        public virtual IQueryable<fnGetDevolucionResumenVtn5_Result> fnGetDevolucionResumenVtn5(string idUsuarioMovil, Nullable<System.DateTime> fechaInicial, Nullable<System.DateTime> fechaFinal, string idGrupoVenta, string idOficinaVenta, string idOrganizacionVenta, string idZonaVenta)
        {
            var idUsuarioMovilParameter = idUsuarioMovil != null ?
                new ObjectParameter("IdUsuarioMovil", idUsuarioMovil) :
                new ObjectParameter("IdUsuarioMovil", typeof(string));
    
            // Dates are tested with HasValue instead of a null check. With FechaInicial null, the
            // parameter is typed DateTime with no value and the function receives NULL. With a
            // value, the boxed Nullable unwraps to a plain DateTime.
            var fechaInicialParameter = fechaInicial.HasValue ?
                new ObjectParameter("FechaInicial", fechaInicial) :
                new ObjectParameter("FechaInicial", typeof(System.DateTime));
    
            var fechaFinalParameter = fechaFinal.HasValue ?
                new ObjectParameter("FechaFinal", fechaFinal) :
                new ObjectParameter("FechaFinal", typeof(System.DateTime));
    
            var idGrupoVentaParameter = idGrupoVenta != null ?
                new ObjectParameter("IdGrupoVenta", idGrupoVenta) :
                new ObjectParameter("IdGrupoVenta", typeof(string));
    
            var idOficinaVentaParameter = idOficinaVenta != null ?
                new ObjectParameter("IdOficinaVenta", idOficinaVenta) :
                new ObjectParameter("IdOficinaVenta", typeof(string));
    
            var idOrganizacionVentaParameter = idOrganizacionVenta != null ?
                new ObjectParameter("IdOrganizacionVenta", idOrganizacionVenta) :
                new ObjectParameter("IdOrganizacionVenta", typeof(string));
    
            var idZonaVentaParameter = idZonaVenta != null ?
                new ObjectParameter("IdZonaVenta", idZonaVenta) :
                new ObjectParameter("IdZonaVenta", typeof(string));
    
            // CreateQuery only builds an Entity SQL query, and nothing reaches the database until
            // the result is enumerated. Every @ name in the text must match an ObjectParameter
            // name above. The arguments in the text are positional, so their order must follow the
            // function's declared parameter order.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<fnGetDevolucionResumenVtn5_Result>("[ist_ralnenoEntities].[fnGetDevolucionResumenVtn5](@IdUsuarioMovil, @FechaInicial, @FechaFinal, @IdGrupoVenta, @IdOficinaVenta, @IdOrganizacionVenta, @IdZonaVenta)", idUsuarioMovilParameter, fechaInicialParameter, fechaFinalParameter, idGrupoVentaParameter, idOficinaVentaParameter, idOrganizacionVentaParameter, idZonaVentaParameter);
        }
    
    	/// <summary>
    	/// Runs the procedure for its effects only. It returns the count of rows affected as
    	/// reported by the database command, not a value computed by the procedure, and reads no
    	/// rows back.
    	/// </summary>
    	public virtual int sp_GenerarJetVTN(string codigoUsuario)
    	{
    		var codigoUsuarioParameter = codigoUsuario != null ?
    			new ObjectParameter("CodigoUsuario", codigoUsuario) :
    			new ObjectParameter("CodigoUsuario", typeof(string));
    
    		return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_GenerarJetVTN", codigoUsuarioParameter);
    	}
    }
}
