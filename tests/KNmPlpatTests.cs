using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Gateway;
using Xunit;

namespace KNmPlpatBD.Tests
{
    /// <summary>
    /// Each test joins KNmPlpat to the stand-in gateway as the COM client does: Set_Appserver,
    /// ProgramLogin, then the call. The gateway prints what it receives to the console, which the
    /// tests read where a call answers nothing.
    /// </summary>
    public class KNmPlpatTests : IDisposable
    {
        const string Host = "127.0.0.1";
        /// <summary>
        /// Differs from the gateway's default 8731, so a gateway started by hand on the default
        /// does not hold the port the tests need.
        /// </summary>
        const int Port = 18731;
        readonly StringWriter gatewayOutput = new StringWriter();
        /// <summary>
        /// xUnit builds one instance per test and runs a class's tests one at a time, so each test
        /// opens its own host on this one port and Dispose frees it.
        /// </summary>
        ServiceHost gateway = GatewayService.Open(Host, Port);
        readonly KNmPlpat plpat = new KNmPlpat();

        public KNmPlpatTests()
        {
            // The gateway runs in this process, so its printing lands here; SetOut applies to the
            // whole process.
            Console.SetOut(gatewayOutput);
        }

        public void Dispose()
        {
            plpat.Dispose();
            // Abort ends the host at once, without waiting for the client's session to close.
            gateway.Abort();
        }

        void Login()
        {
            plpat.Set_Appserver(Host, Port.ToString());
            object dataOut;
            string error;
            Assert.Equal(0, plpat.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
        }

        void RestartGateway()
        {
            gateway.Close();
            // The client still holds a channel to the closed host, which is what the reconnection
            // test relies on.
            gateway = GatewayService.Open(Host, Port);
        }

        int Count(string text)
        {
            // n matches split the text into n + 1 pieces: "a x a" split on "a" gives 3 pieces, so
            // 2.
            return gatewayOutput.ToString().Split(new[] { text }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void LogsIn()
        {
            plpat.Set_Appserver(Host, Port.ToString());
            object dataOut;
            string error;
            Assert.Equal(0, plpat.ProgramLogin(new object[] { "ana", "x" }, out dataOut, out error));
            Assert.Equal(new object[] { "ana", "x" }, dataOut);
            Assert.Equal("", error);
        }

        [Fact]
        public void GetsRecords()
        {
            Login();
            object param = new object[] { "a", "b" }, owner = "o";
            int recsOut;
            object answer = plpat.AS_GetRecords("P1", 5, out recsOut, 0, "cmd", ref param, ref owner);
            // The gateway answers with its arguments in the order received: provider, Count,
            // Options, CommandText, Params, OwnerData.
            Assert.Equal("[P1,5,0,cmd,[a,b],o]", answer);
            Assert.Equal(2, recsOut);
        }

        [Fact]
        public void AppliesUpdates()
        {
            Login();
            object owner = "o";
            int errorCount;
            // The gateway returns null, and the client turns that into DBNull.Value.
            Assert.Equal(DBNull.Value, plpat.AS_ApplyUpdates("P1", "delta", 3, out errorCount, ref owner));
            Assert.Equal(0, errorCount);
        }

        [Fact]
        public void RequestsData()
        {
            Login();
            Assert.Equal("[P1,[a,b]]", plpat.AS_DataRequest("P1", new object[] { "a", "b" }));
        }

        [Fact]
        public void GetsProviderNames()
        {
            Login();
            plpat.AS_DataRequest("P1", new object[] { "a" });
            object owner = null;
            plpat.AS_GetParams("P2", ref owner);
            // Names are kept per session, in the order they were first sent.
            Assert.Equal("P1,P2", plpat.AS_GetProviderNames());
        }

        [Fact]
        public void GetsParams()
        {
            Login();
            object owner = "o";
            Assert.Equal("[P1,o]", plpat.AS_GetParams("P1", ref owner));
        }

        [Fact]
        public void RequestsRow()
        {
            Login();
            object owner = "o";
            Assert.Equal("[P1,row,2,o]", plpat.AS_RowRequest("P1", "row", 2, ref owner));
        }

        [Fact]
        public void Executes()
        {
            Login();
            object param = "p", owner = "o";
            plpat.AS_Execute("P1", "cmd", ref param, ref owner);
            Assert.Equal("[P1,cmd,p,o]", param);
        }

        [Fact]
        public void RunsGenericAction()
        {
            Login();
            object dataOut;
            Assert.Equal(2, plpat.Generic(new object[] { "a", "b" }, out dataOut));
            Assert.Equal(new object[] { "a", "b" }, dataOut);
        }

        [Fact]
        public void GetsServerDate()
        {
            Login();
            // The gateway reads the same local clock, so a one-minute window is enough.
            Assert.InRange(plpat.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void UpdatesProgramExits()
        {
            Login();
            plpat.ActualizarSalidas("C01");
            Assert.Equal(1, Count("ActualizarSalidas [C01]"));
        }

        [Fact]
        public void FindsProgramPath()
        {
            Login();
            object dataOut;
            plpat.BuscarPathProgramaArreglo(new object[] { "PRG" }, "params", "T", "ana", out dataOut);
            Assert.Equal(new object[] { "PRG" }, dataOut);
        }

        [Fact]
        public void GeneratesReport()
        {
            Login();
            Assert.Equal(2, plpat.GenerarRMT(new object[] { "report", "?p=1" }));
        }

        [Fact]
        public void AssignsCompany()
        {
            Login();
            plpat.AsignaEmpresa(new object[] { "E1", "ana" });
            Assert.Equal(1, Count("AsignaEmpresa [E1,ana]"));
        }

        [Fact]
        public void RunsSql()
        {
            Login();
            object dataOut;
            string error;
            Assert.Equal(1, plpat.EjecutarSQL(new object[] { "select 1" }, out dataOut, out error));
            Assert.Equal(new object[] { "select 1" }, dataOut);
            Assert.Equal("", error);
        }

        [Fact]
        public void DisposeClosesTheChannel()
        {
            Login();
            plpat.Dispose();
            Assert.Contains("ObjectDisposedException", Assert.Throws<COMException>(() => plpat.BuscarFechaServidor()).Message);
        }

        [Fact]
        public void GetRecordsSendsParamsAsAnArrayAndClearsThem()
        {
            Login();
            object param = 5, owner = "o";
            int recsOut;
            // A non-array value goes out as a one-item array, a null CommandText prints as empty,
            // and param comes back as "".
            Assert.Equal("[P1,0,0,,[5],o]", plpat.AS_GetRecords("P1", 0, out recsOut, 0, null, ref param, ref owner));
            Assert.Equal(1, recsOut);
            Assert.Equal("", param);
            param = DBNull.Value;
            // DBNull goes out as one item "", which prints as "[]" yet still counts 1.
            Assert.Equal("[P1,0,0,x,[],o]", plpat.AS_GetRecords("P1", 0, out recsOut, 0, "x", ref param, ref owner));
            Assert.Equal(1, recsOut);
        }

        [Fact]
        public void DBNullIsSentAsOneEmptyItem()
        {
            Login();
            Assert.Equal("[P1,[]]", plpat.AS_DataRequest("P1", DBNull.Value));
            object dataOut;
            Assert.Equal(1, plpat.Generic(DBNull.Value, out dataOut));
            Assert.Equal(new object[] { "" }, dataOut);
        }

        [Fact]
        public void ValueThatIsNotAnArrayThrows()
        {
            Login();
            object dataOut;
            string error;
            // ProgramLogin and EjecutarSQL turn a non-array into a COMException, while Generic and
            // AS_DataRequest let InvalidCastException through.
            Assert.Throws<COMException>(() => plpat.ProgramLogin("ana", out dataOut, out error));
            Assert.Throws<COMException>(() => plpat.EjecutarSQL("select 1", out dataOut, out error));
            Assert.Throws<InvalidCastException>(() => plpat.Generic("a", out dataOut));
            Assert.Throws<InvalidCastException>(() => plpat.AS_DataRequest("P1", "a"));
        }

        [Fact]
        public void GatewayFaultBecomesComException()
        {
            Login();
            // A FaultException thrown by the gateway reaches the caller as a COMException carrying
            // its text.
            Assert.Contains("provider name is missing", Assert.Throws<COMException>(() => plpat.AS_DataRequest("", new object[] { "a" })).Message);
        }

        [Fact]
        public void ReconnectsAndLogsInAgain()
        {
            Login();
            RestartGateway();
            object param = new object[] { "a" }, owner = "o";
            int recsOut;
            Assert.Equal("[P1,0,0,cmd,[a],o]", plpat.AS_GetRecords("P1", 0, out recsOut, 0, "cmd", ref param, ref owner));
            // Two logins: the one in Login and a second one with the saved user after the restart,
            // before the call is sent again.
            Assert.Equal(2, Count("ProgramLogin [ana]"));
            RestartGateway();
            object dataOut;
            string error;
            Assert.Equal(1, plpat.EjecutarSQL(new object[] { "select 1" }, out dataOut, out error));
            Assert.Equal(3, Count("ProgramLogin [ana]"));
            RestartGateway();
            // A third restart in a row is expected to make Generic fail with this message rather
            // than log in again.
            Assert.Contains("El tiempo de inactividad", Assert.Throws<COMException>(() => plpat.Generic(new object[] { "a" }, out dataOut)).Message);
        }

        [Fact]
        public void LoginWithGatewayGoneAnswersZeroWithTheErrorText()
        {
            Login();
            gateway.Close();
            object dataOut;
            string error;
            // The same 0 as a successful login, so callers have to look at error to tell the two
            // apart.
            Assert.Equal(0, plpat.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
            Assert.Equal(0, dataOut);
            Assert.NotEmpty(error);
        }
    }
}
