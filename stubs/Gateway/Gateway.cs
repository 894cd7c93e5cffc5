// Stand-in for the gateway service, an application server with its own database that cannot be
// had here. It prints each call it gets and answers with what it was sent, so a caller can see
// what arrived. Run: mono Gateway.exe [HOST] [PORT]
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using KNmPlpatBD.ServiceReference;

namespace Gateway
{
    // Mono hands a fault's message to the client only with exception details included.
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class GatewayService : IGatewayService
    {
        /// <summary>
        /// Provider names this session has sent so far, in the order first sent.
        /// </summary>
        readonly List<string> providers = new List<string>();

        public static ServiceHost Open(string host, int port)
        {
            ServiceHost serviceHost = new ServiceHost(typeof(GatewayService));
            serviceHost.AddServiceEndpoint(typeof(IGatewayService), new NetTcpBinding(SecurityMode.None),
                "net.tcp://" + host + ":" + port + "/KNmPlpatWCF");
            serviceHost.Open();
            return serviceHost;
        }

        public static void Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : 8731;
            Open(host, port);
            Console.WriteLine("Gateway listening on " + host + ":" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        static string Show(object value)
        {
            if (value == null)
                return "null";
            object[] items = value as object[];
            return items == null ? value.ToString() : "[" + string.Join(",", items.Select(Show)) + "]";
        }

        /// <summary>
        /// Prints the operation with what it received and returns that text.
        /// </summary>
        static string Received(string operation, params object[] values)
        {
            string text = Show(values);
            Console.WriteLine(operation + " " + text);
            return text;
        }

        void Provider(string providerName)
        {
            if (string.IsNullOrEmpty(providerName))
                throw new FaultException("The provider name is missing");
            if (!providers.Contains(providerName))
                providers.Add(providerName);
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Received("AS_ApplyUpdates", ProviderName, Delta, MaxErrors, OwnerData);
            Provider(ProviderName);
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            string text = Received("AS_GetRecords", ProviderName, Count, Options, CommandText, Params, OwnerData);
            Provider(ProviderName);
            RecsOut = Params.Length;
            return text;
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            string text = Received("AS_DataRequest", ProviderName, Data);
            Provider(ProviderName);
            return text;
        }

        public object AS_GetProviderNames()
        {
            Received("AS_GetProviderNames");
            return string.Join(",", providers);
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            string text = Received("AS_GetParams", ProviderName, OwnerData);
            Provider(ProviderName);
            return text;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            string text = Received("AS_RowRequest", ProviderName, Row, RequestType, OwnerData);
            Provider(ProviderName);
            return text;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            string text = Received("AS_Execute", ProviderName, CommandText, Params, OwnerData);
            Provider(ProviderName);
            Params = text;
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Received("ProgramLogin", pDataIN);
            if (pDataIN == null || pDataIN.Length == 0 || string.IsNullOrEmpty(Convert.ToString(pDataIN[0])))
            {
                pDataOUT = new object[0];
                pStError = "No user was given";
                return 1;
            }
            pDataOUT = pDataIN;
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Received("Generic", pDataIN);
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Received("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Received("ActualizarSalidas", pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Received("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = pArrPrograma;
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Received("GenerarRMT", pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Received("AsignaEmpresa", pDataIN);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Received("EjecutarSQL", pDataIN);
            pDataOUT = pDataIN;
            pStError = "";
            return pDataIN.Length;
        }
    }
}
