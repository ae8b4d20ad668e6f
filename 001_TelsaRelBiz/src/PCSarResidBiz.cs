/*
 * Provides read-only access to PCSarResid records; its single operation forwards GetAll to a
 * PCSarResidDao created per instance.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class PCSarResidBiz
    {
        private PCSarResidDao dao;

        public PCSarResidBiz()
        {
            this.dao = new PCSarResidDao();
        }
     

        public List<PCSarResid> GetAll()
        {
            return this.dao.GetAll();
        }

    }
}
