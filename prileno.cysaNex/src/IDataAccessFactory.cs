namespace prileno.cysaNex
{
    public interface IDataAccessFactory
    {
        /// <summary>
        /// Initializes the IDataAccessFactory for usage.
        /// </summary>
        void Initialize(string connectionString);

        /// <summary>
        /// Returns an IDataAccess instance.
        /// </summary>
        IDataAccess GetDataAccess();
    }
}
