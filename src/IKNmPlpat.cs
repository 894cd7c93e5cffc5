using System;
using System.Runtime.InteropServices;

namespace KNmPlpatBD
{
    /// <summary>
    /// COM interface for the non-IAppServer methods; members are listed in COM slot order.
    /// </summary>
    [ComVisible(true), Guid("69A2DAB2-CB81-474D-8E85-4636075439DF")]
    public interface IKNmPlpat
    {
        /// <summary>
        /// Must be called first; it creates the channel the other members use.
        /// </summary>
        void Set_Appserver(string valueA, string valueB);
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
    }
}
