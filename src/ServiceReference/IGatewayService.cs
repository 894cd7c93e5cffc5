namespace KNmPlpatBD.ServiceReference
{
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKNmPlpatWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IGatewayService
    {
        /// <summary>
        ///<para>         Methodo para aplicar actualizaciones de dataset</para><para></para>
        ///<param name='ProviderName'>       Nombre del metodo a ejecutar</param><para></para>
        ///<param name='Delta'>              Objeto que contiene los datos a actualizar</param><para></para>
        ///<param name='MaxErrors'>          Entero de los posibles errores</param><para></para>
        ///<param name='ErrorCount'>         Entero que indica la cantidad de errores</param><para></para>
        ///<param name='OwnerData'>          Informacion adicional</param><para></para>
        ///<returns>Retorna los datos ya modificados</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKNmPlpatWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out  int ErrorCount, ref object OwnerData);
        
        /// <summary>
        ///<para>         Metodo para obtener datos en base a la informacion enviada </para><para></para>
        ///<param name='ProviderName'>       Nombre de la funcion del programa</param><para></para>
        ///<param name='Count'>              Numero de filas o registros</param><para></para>
        ///<param name='RecsOut'>            Informacion dada</param><para></para>
        ///<param name='Options'>            Información adicional</param><para></para>
        ///<param name='CommandText'>        String de parámetros</param><para></para>
        ///<param name='Params'>             Parametros Ejecucion</param><para></para>
        ///<param name='OwnerData'>          Informacion adicional para el extractor de datos</param><para></para>
        ///<returns>Retorna los datos obtenidos del datasetProvider</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_GetRecords", ReplyAction="http://kactus/IKNmPlpatWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetRecords(string ProviderName, int Count, out  int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
        
        /// <summary>
        ///<para>         Peticion generica accion API coneccion entre cliente y servidor mediante el argumento de proveedor</para><para></para>
        ///<param name='ProviderName'>       Nombre del metodo</param><para></para>
        ///<param name='Data'>              Datos de la peticion</param><para></para>
        ///<returns>Retorna los datos segun la peticion ejecutada</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_DataRequest", ReplyAction="http://kactus/IKNmPlpatWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        /// <summary>
        ///<para>         Metodo que obtiene todos los proveedores de datos dentro del IAppServer</para><para></para>
        ///<returns>Lista de cadenas de proveedores</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKNmPlpatWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        /// <summary>
        ///<para>         Metodo que obtiene parametros de IAppserver </para><para></para>
        ///<param name='ProviderName'>       Nombre del metodo</param><para></para>
        ///<param name='OwnerData'>          Informacion adicional</param><para></para>
        ///<returns>Retorna la informacion de parametros del Iappserver</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_GetParams", ReplyAction="http://kactus/IKNmPlpatWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        /// <summary>
        ///<para>         Metodo para devolver registro de informacion</para><para></para>
        ///<param name='ProviderName'>       Nombre del metodo</param><para></para>
        ///<param name='Row'>                Dataset y elemento</param><para></para>
        ///<param name='RequestType'>        Numero de peticion</param><para></para>
        ///<param name='OwnerData'>          Informacion adicional</param><para></para>
        ///<returns>Arreglo de datos</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_RowRequest", ReplyAction="http://kactus/IKNmPlpatWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        /// <summary>
        ///<para>         Metodo que ejecuta en el servidor la accion para todos los proveedores</para><para></para>
        ///<param name='ProviderName'>       Nombre de la funcion a ejecutar</param><para></para>
        ///<param name='CommandText'>        Informacion tipo Texto</param><para></para>
        ///<param name='Params'>             Parametros</param><para></para>
        ///<param name='OwnerData'>          Informacion adicional</param><para></para>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AS_Execute", ReplyAction="http://kactus/IKNmPlpatWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        /// <summary>
        ///<para>         Metodo para devolver iniciar login de programa o personalizado</para><para></para>
        ///<param name='pDataIN'>            Header programa mas login datos usuario informacion adicional</param><para></para>
        ///<param name='pDataOUT'>           Arreglo de datos de salida para ser usados por el programa</param><para></para>
        ///<param name='pStError'>           Cadena de error</param><para></para>
        ///<returns>Arreglo de datos</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/ProgramLogin", ReplyAction="http://kactus/IKNmPlpatWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        /// <summary>
        ///<para>         Método usado para acciones genericas del  usuario entre KACTUS/CLIENTE/SERVER</para><para></para>
        ///<param name='pDataIN'>            Datos del programa usuario informacion adicional</param><para></para>
        ///<param name='pDataOUT'>           Arreglo de datos de salida para ser usados por el programa</param><para></para>
        ///<returns>Un entero.</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/Generic", ReplyAction="http://kactus/IKNmPlpatWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        /// <summary>
        ///<para>         Metodo que devuelve fecha servidor</para><para></para>
        ///<returns>Un objeto fechatiempo </returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKNmPlpatWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        /// <summary>
        ///<para>         Metodo que actualiza la tabla de salidas de programas</para><para></para>
        ///<param name='pStCodProg'>         Codigo que identifica a cada bitacora de programa</param><para></para>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/ActualizarSalidas", ReplyAction="http://kactus/IKNmPlpatWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        /// <summary>
        ///<para>         Se obtiene la ruta (ubicacion real de reportes) y otros de un proceso</para><para></para>
        ///<param name='pArrPrograma'>       Se envia aqui el codigo del programa en un array</param><para></para>
        ///<param name='pStParams'>          Parametros</param><para></para>
        ///<param name='pStTipUsua'>         Tipo usuario</param><para></para>
        ///<param name='pStCodUsua'>         Codigo usuario</param><para></para>
        ///<param name='pDataOUT'>           Arreglo datos de salida</param><para></para>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKNmPlpatWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        /// <summary>
        ///<para>         Metodo que genera la ruta de salida de un reporte embebido y Genera llamado a reporte por Webservice</para><para></para>
        ///<param name='pDataIN[0]'>         reporte</param><para></para>
        ///<param name='pDataIN[1]'>         ?p_x_ano_acumulado= xxx&amp;p_x_mes_Acumulado=xx</param><para></para>
        ///<returns>Un Entero.</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/GenerarRMT", ReplyAction="http://kactus/IKNmPlpatWCF/GenerarRMTResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);
        
        /// <summary>
        ///<para>         Asignacion desde el servidor de la empresa al usuario en funcion</para><para></para>
        ///<param name='pDataIN'>            Datos codigo del usuario</param><para></para>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/AsignaEmpresa", ReplyAction="http://kactus/IKNmPlpatWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);
        
        /// <summary>
        ///<para>         Ejecuta un comando SQL y da bitacora dependiendo del error puede continuar el proceso en el cliente</para><para></para>
        ///<param name='pDataIN'>            Comando sql</param><para></para>
        ///<param name='pDataOut'>           Resultado del comando</param><para></para>
        ///<param name='pStError'>           Error si se genera</param><para></para>
        ///<returns>(entero) Error-1 o Result-0</returns>
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmPlpatWCF/EjecutarSQL", ReplyAction="http://kactus/IKNmPlpatWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
    }
}
