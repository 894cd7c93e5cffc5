using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using KNmPlpatBD.ServiceReference;
using KactusDiscovery;


namespace KNmPlpatBD
{
    /// <summary>
    /// COM-visible client wrapper over the remote gateway channel. Set_Appserver must run before
    /// any other call, since every method uses the channel it creates.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("13DC5FCB-266A-43CB-9D38-E383362CF41B"), ProgId("KNmPlpatBD.KNmPlpat")]
    public class KNmPlpat : IKNmPlpat, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// Text shown to the caller when a call fails on timeout or lost connection and is not
        /// retried.
        /// </summary>
        string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        IGatewayService com;
        /// <summary>
        /// Last login input, kept so InicializaServer can log in again with the same data after a
        /// reconnect.
        /// </summary>
        object g_data_in;
        object g_data_out;
        string g_Txterror;
        /// <summary>
        /// The two values last given to Set_Appserver, reused to rebuild the channel on reconnect.
        /// </summary>
        string g_valueA;
        string g_valueB;
        #region Constructor
        public KNmPlpat()
        { }
        /// <summary>
        /// Rebuilds the channel from the stored values and replays the last login. ProgramLogin
        /// returns 0 on a communication failure instead of throwing, so only a server result of 1
        /// raises here.
        /// </summary>
        void InicializaServer()
        {
            // The channel is rebuilt before logging in because the session-based contract needs a
            // fresh session.
            Set_Appserver(g_valueA, g_valueB);
            int intValue = ProgramLogin(g_data_in, out g_data_out, out g_Txterror);
            if (intValue == 1)
            {
                throw new COMException(g_Txterror);
            }
        }
        #endregion

        #region Metodos Generados

        /// <summary>
        /// Stores the endpoint values before creating the channel so a later reconnect can rebuild
        /// it the same way. The previous channel, if any, is aborted first.
        /// </summary>
        public void Set_Appserver(string valueA, string valueB)
        {
            g_valueA = valueA;
            g_valueB = valueB;
            if (com != null)
                ((IClientChannel)com).Abort();
            com = new ServiceWrapper<IGatewayService>(valueA, valueB).Channel;
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends a delta to the server. On a lost connection or timeout it reconnects, logs in
        /// again and retries once; a second failure propagates uncaught.
        /// </summary>
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object ret_value;
            try
            {

                ret_value = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out  ErrorCount, ref OwnerData);
                // A null result is returned as DBNull so the COM caller receives a variant rather
                // than nothing.
                if (ret_value == null)
                {
                    return DBNull.Value;
                }
                return ret_value;

            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                ret_value = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out  ErrorCount, ref OwnerData);
                if (ret_value == null)
                {
                    return DBNull.Value;
                }
                return ret_value;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                ret_value = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out  ErrorCount, ref OwnerData);
                if (ret_value == null)
                {
                    return DBNull.Value;
                }
                return ret_value;
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }
        /// <summary>
        /// Fetches records. Params reaches the service always as an object array, and the caller
        /// always gets an empty string back in Params.
        /// </summary>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            if (CommandText == null)
                CommandText = "";
            // DBNull becomes an empty string so that it is wrapped below as a one-element array
            // holding "".
            if (Params is System.DBNull)
                Params = "";
            object[] pArrParams;
            // A single non-array value is wrapped, for example 5 becomes { 5 }.
            if (Params is Object[])
            {
                pArrParams = (object[])Params;
            }
            else
            {
                pArrParams = new object[1];
                pArrParams[0] = Params;
            }
            object ret_value;
            try
            {
                ret_value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pArrParams, ref OwnerData);
                // Params is reset after the call, so values the server writes back to pArrParams
                // do not reach the caller.
                Params = "";
                return ret_value;

            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                ret_value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pArrParams, ref OwnerData);
                Params = "";
                return ret_value;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                ret_value = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref pArrParams, ref OwnerData);
                Params = "";
                return ret_value;
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }

        }
        /// <summary>
        /// Any non-DBNull Data must be an object array or the cast throws, which surfaces as a COM
        /// exception. DBNull is sent as { "" }.
        /// </summary>
        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] pArrData;
            if (!(Data is System.DBNull))
            {
                pArrData = (object[])Data;
            }
            else
            {
                pArrData = new object[1];
                pArrData[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, pArrData);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_DataRequest(ProviderName, pArrData);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }
        public object AS_GetProviderNames()
        {
            try
            {

                return com.AS_GetProviderNames();
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }
        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        /// <summary>
        /// No reconnect here; every failure becomes a COM exception.
        /// </summary>
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        #endregion

        #region Metodos Programados

        /// <summary>
        /// Records the login input before calling so a reconnect can replay it. On communication
        /// failure or timeout it returns 0 with the exception text instead of throwing, which
        /// InicializaServer does not treat as an error.
        /// </summary>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                g_data_in = p_data_in;
                Object[] pDataOUT;
                // Input must be an object array; any other type throws and becomes a COM
                // exception.
                int ret_value = com.ProgramLogin((object[])p_data_in, out pDataOUT, out p_txtError);
                p_data_out = pDataOUT;
                return ret_value;
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                // The output is set to 0 instead of an array, so callers must check the error
                // text.
                p_data_out = 0;
                p_txtError = ce.Message;
                return 0;
            }
            catch (TimeoutException te)
            {
                p_data_out = 0;
                p_txtError = te.Message;
                return 0;
            }
            catch (Exception e)
            {
                throw new COMException(e.Message);
            }
        }

        /// <summary>
        /// DBNull input is sent as { "" }; otherwise input must be an object array. No reconnect on
        /// failure.
        /// </summary>
        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] pArrIN;
            if (pDataIN is System.DBNull)
            {
                pArrIN = new object[1];
                pArrIN[0] = "";
            }
            else
            {
                pArrIN = (object[])pDataIN;
            }

            try
            {
                Object[] pArrOUT;
                int ret_value = com.Generic(pArrIN, out pArrOUT);
                pDataOUT = pArrOUT;
                return ret_value;
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.GetType().FullName + Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + e.Message);
            }
        }

        /// <summary>
        /// Returns the server date and time; failures are not retried.
        /// </summary>
        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + "  " + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message);
            }
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + "  " + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message);
            }
        }

        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {


            try
            {
                Object[] pArrOUT;
                com.BuscarPathProgramaArreglo((object[])pArrPrograma, pStParams, pStTipUsua, pStCodUsua, out pArrOUT);
                pDataOUT = pArrOUT;
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + "  " + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message);
            }
        }

        public int GenerarRMT(object pDataIN)
        {


            try
            {
                return com.GenerarRMT((object[])pDataIN);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + "  " + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message);
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {

            try
            {
                com.AsignaEmpresa((object[])pDataIN);
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException ce)
            {
                throw new COMException(ce.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException te)
            {
                throw new COMException(te.GetType().FullName + "  " + Message);
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message);
            }
        }

        /// <summary>
        /// Runs SQL through the service. On a lost connection or timeout it reconnects, logs in
        /// again and retries once.
        /// </summary>
        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] pArrOUT;
                int ret_value = com.EjecutarSQL((object[])pDataIN, out pArrOUT, out pStError);
                pDataOUT = pArrOUT;
                return ret_value;
            }
            catch (FaultException e)
            {
                throw new COMException(e.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                object[] pArrOUT;
                int ret_value = com.EjecutarSQL((object[])pDataIN, out pArrOUT, out pStError);
                pDataOUT = pArrOUT;
                return ret_value;
            }
            catch (TimeoutException)
            {
                InicializaServer();

                object[] pArrOUT;
                int ret_value = com.EjecutarSQL((object[])pDataIN, out pArrOUT, out pStError);
                pDataOUT = pArrOUT;
                return ret_value;
            }
            catch (Exception e)
            {
                throw new COMException(e.GetType().FullName + "  " + e.Message);
            }
        }


        #endregion

        /// <summary>
        /// A faulted channel is aborted, because Close on a faulted WCF channel throws; any other
        /// state is closed normally.
        /// </summary>
        public void Dispose()
        {

            if (com != null)
            {
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }
        }
    }
}
