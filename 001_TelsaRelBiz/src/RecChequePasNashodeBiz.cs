/*
 * Forwards RecChequePasNashode insert, update, delete and list-all calls unchanged to a
 * RecChequePasNashodeDao created in the constructor. Each instance therefore holds its own DAO,
 * and this class adds no filtering or validation.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class RecChequePasNashodeBiz
    {
        private RecChequePasNashodeDao dao;

        public RecChequePasNashodeBiz()
        {
            this.dao = new RecChequePasNashodeDao();
        }

        public void Insert(RecChequePasNashode b)
        {
            this.dao.Insert(b);

        }

        public void Update(RecChequePasNashode b)
        {
            this.dao.Update(b);
        }

        public void Delete(RecChequePasNashode b)
        {
            this.dao.Delete(b);
        }

        public List<RecChequePasNashode> GetAll()
        {
            return this.dao.GetAll();
        }


    }
}
