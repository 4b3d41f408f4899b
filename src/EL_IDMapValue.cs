/*
 * Requires implementers to expose a comparable ID through GetID.
 */
using System; // for IComparable
 
public interface EL_IDMapValue<T_ID> where T_ID : IComparable {
    T_ID GetID();
}
