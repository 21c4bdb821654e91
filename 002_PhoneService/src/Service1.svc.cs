using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace PhoneService
{
    public class Service1 : IService1
    {
        public List<Victim> getVictims()
        {
            PhoneDataClassDataContext libDC = new PhoneDataClassDataContext();
            var vic = from Victim in libDC.Victims
                      select Victim;
            return vic.ToList();
        }
        public void SaveVictimInfo(Victim victim)
        {
            PhoneDataClassDataContext libDC = new PhoneDataClassDataContext();
            libDC.Victims.InsertOnSubmit(victim);
            libDC.SubmitChanges();
        }
    }
}
