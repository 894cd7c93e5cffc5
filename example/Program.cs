using System;
using System.Linq;
using System.Runtime.InteropServices;
using KNmPlpatBD;

namespace Example
{
    /// <summary>
    /// Plays the desktop program's part: Example.exe HOST PORT USER PROVIDER [ITEM...]
    /// </summary>
    class Program
    {
        static string Show(object value)
        {
            object[] items = value as object[];
            return items == null ? Convert.ToString(value) : "[" + string.Join(",", items.Select(Show)) + "]";
        }

        static void Run(string member, Func<object> call)
        {
            try
            {
                Console.WriteLine(member + ": " + Show(call()));
            }
            catch (COMException e)
            {
                Console.WriteLine(member + ": COMException " + e.Message);
            }
        }

        static int Main(string[] args)
        {
            // Fewer than HOST, PORT, USER and PROVIDER exits with 2 before any connection is made.
            if (args.Length < 4)
            {
                Console.WriteLine("usage: Example.exe HOST PORT USER PROVIDER [ITEM...]");
                return 2;
            }
            string user = args[2], provider = args[3];
            // Typed as object[] so that each call below gets an array; the tests show a plain
            // string makes these members throw.
            object[] items = args.Skip(4).ToArray<object>();
            // Object-typed values other than arrays travel as text.
            string text = string.Join(" ", items);
            KNmPlpat plpat = new KNmPlpat();
            plpat.Set_Appserver(args[0], args[1]);

            object dataOut;
            string error;
            // A 0 does not prove the gateway answered: with the gateway gone, ProgramLogin also
            // gives 0 and puts the text in error.
            int login = plpat.ProgramLogin(new object[] { user }, out dataOut, out error);
            Console.WriteLine("ProgramLogin: " + login + " " + Show(dataOut) + " " + error);
            // 1 is the refusal the gateway gives when the first item holds no user.
            if (login == 1)
                return 1;

            // Only COMException is caught in Run, so any other exception ends the program here.
            Run("Generic", () => { object o; int r = plpat.Generic(items, out o); return new object[] { r, o }; });
            Run("BuscarFechaServidor", () => plpat.BuscarFechaServidor());
            Run("ActualizarSalidas", () => { plpat.ActualizarSalidas(provider); return "done"; });
            Run("BuscarPathProgramaArreglo", () => { object o; plpat.BuscarPathProgramaArreglo(items, provider, user, user, out o); return o; });
            Run("GenerarRMT", () => plpat.GenerarRMT(items));
            Run("AsignaEmpresa", () => { plpat.AsignaEmpresa(items); return "done"; });
            Run("EjecutarSQL", () => { object o; string e; int r = plpat.EjecutarSQL(items, out o, out e); return new object[] { r, o, e }; });
            Run("AS_ApplyUpdates", () => { object owner = text; int errors; object r = plpat.AS_ApplyUpdates(provider, text, 0, out errors, ref owner); return new object[] { r, errors }; });
            Run("AS_GetRecords", () => { object p = items, owner = text; int recs; object r = plpat.AS_GetRecords(provider, -1, out recs, 0, text, ref p, ref owner); return new object[] { r, recs }; });
            Run("AS_DataRequest", () => plpat.AS_DataRequest(provider, items));
            Run("AS_GetProviderNames", () => plpat.AS_GetProviderNames());
            Run("AS_GetParams", () => { object owner = text; return plpat.AS_GetParams(provider, ref owner); });
            Run("AS_RowRequest", () => { object owner = text; return plpat.AS_RowRequest(provider, text, 0, ref owner); });
            // AS_Execute answers through p, so p is what gets printed.
            Run("AS_Execute", () => { object p = text, owner = text; plpat.AS_Execute(provider, text, ref p, ref owner); return p; });
            // Calls made after this fail with a COMException.
            plpat.Dispose();
            return 0;
        }
    }
}
