/*
 * Holds a cheque date as text alongside a decimal summed price.
 */
namespace TelsaRel.Entity
{
    public class PCSarResid
    {
        public string ChequeDate { get; set; }
        public decimal SumPrice { get; set; }
    }
}
