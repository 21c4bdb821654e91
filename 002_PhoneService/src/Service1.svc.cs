/*
 * Implements IService1 with a new PhoneDataClassDataContext per call, built from the
 * epicDataConnectionString1 connection string.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace PhoneService
{
    public class Service1 : IService1
    {
        public List<Victim> getVictims()
        {
            PhoneDataClassDataContext phoneDC = new PhoneDataClassDataContext();
            var vic = from victim in phoneDC.Victims
                      select victim;
            // ToList runs the query now and reads the whole table into memory.
            return vic.ToList();
        }
        public void SaveVictimInfo(Victim victim)
        {
            PhoneDataClassDataContext phoneDC = new PhoneDataClassDataContext();
            phoneDC.Victims.InsertOnSubmit(victim);
            // The row is written only here; VictimId then syncs from the database.
            phoneDC.SubmitChanges();
        }
    }
}
