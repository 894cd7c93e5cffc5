using System;
using System.ServiceModel;
using Gateway;
using KNmPlpatBD;
using Xunit;

namespace KNmPlpatBD.Tests
{
    public class KNmPlpatTests : IDisposable
    {
        const string Host = "127.0.0.1";
        const int Port = 18731;
        ServiceHost gateway = GatewayService.Open(Host, Port);
        KNmPlpat plpat = new KNmPlpat();

        public void Dispose()
        {
            plpat.Dispose();
            gateway.Close();
        }

        void Login()
        {
            plpat.Set_Appserver(Host, Port.ToString());
            object dataOut;
            string error;
            Assert.Equal(0, plpat.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
        }

        [Fact]
        public void GetRecordsSendsTheParamsAsAnArray()
        {
            Login();
            object param = new object[] { "a", "b" }, owner = "o";
            int recsOut;
            object answer = plpat.AS_GetRecords("P1", 5, out recsOut, 0, "cmd", ref param, ref owner);
            Assert.Equal("[P1,5,0,cmd,[a,b],o]", answer);
            Assert.Equal(2, recsOut);
        }
    }
}
