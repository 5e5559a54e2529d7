using System;

namespace prileno.cysaNex
{
    /// <summary>
    /// Describes a virtual environment
    /// </summary>
    public class VirtualEnvironment : ICloneable, IDisposable
    {
        #region Class Members

        /// <summary>
        /// The Name of the Virtual Environment
        /// </summary>
        public string DisplayName;
        /// <summary>
        /// The Cloned Connection Name of the VirtualEnvironment
        /// </summary>
        public string DisplayName4Clone;
        /// <summary>
        /// VirtualEnvironment listen address 
        /// </summary>
        public string ServerAddress;
        /// <summary>
        /// User account that shall be used during login
        /// </summary>
        public string Username;
        /// <summary>
        /// Users password
        /// </summary>
        public string Password;
        /// <summary>
        /// VirtualEnvironment listen port of the above given address
        /// </summary>
        public int Port;
        /// <summary>
        /// Position Index of the VE Connection in the Database
        /// </summary>
        public int Index;
        /// <summary>
        /// The Database Index of the Virtual Environment
        /// </summary>
        public int DBIndex;
        /// <summary>
        /// The Database Target Index of the Virtual Environment used in the clone jobs
        /// </summary>
        public int DBIndex4Clone;
        /// <summary>
        /// Defines if the credentials shall be loaded or saved during the use case 
        /// or if this is only a one time use case where the credentials won't be saved or need to be loaded
        /// </summary>
        public VEAccountUseCase AccountType;

        /// <summary>
        /// Reset to false by Clear and copied by Clone.
        /// </summary>
        public bool ImportStructure;

        #endregion

        #region Class Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualEnvironment()
        {
            disposedValue = false;
            Clear();
        }

        /// <summary>
        /// Clean all Properties
        /// </summary>
        public void Clear()
        {
            Index = 0;
            DBIndex = 0;
            DBIndex4Clone = 0;
            Port = 0;
            DisplayName = string.Empty;
            DisplayName4Clone = string.Empty;
            ServerAddress = string.Empty;
            Username = string.Empty;
            Password = string.Empty;
            ImportStructure = false;
            // A cleared connection defaults to a temporary session user, whose credentials are not
            // saved.
            AccountType = VEAccountUseCase.TemporarySessionUser;
        }

        /// <summary>
        /// Returns a Clone of the Current Object
        /// </summary>
        /// <returns>A copy of the objects data</returns>
        public object Clone()
        {
            // Clone copies the password in plain form along with the other connection fields.
            return new VirtualEnvironment
            {
                DBIndex = this.DBIndex,
                DBIndex4Clone = this.DBIndex4Clone,
                Index = this.Index,
                Port = this.Port,
                Password = this.Password,
                ServerAddress = this.ServerAddress,
                DisplayName = this.DisplayName,
                DisplayName4Clone = this.DisplayName4Clone,
                Username = this.Username,
                ImportStructure = this.ImportStructure,
                AccountType = this.AccountType
            };
        }

        /// <summary>
        /// Copy the Object
        /// </summary>
        /// <returns>A new Object with the current data</returns>
        public VirtualEnvironment Copy()
        {
            // A typed wrapper over Clone.
            return (VirtualEnvironment)Clone();
        }

        /// <summary>
        /// Returns the Display Name of the Object
        /// </summary>
        /// <returns>The Display Name of the virtual environment connection</returns>
        public override string ToString()
        {
            return DisplayName;
        }

        #endregion Class Constructors

        #region Class Destructors

        #region IDisposable Support

        private bool disposedValue;

        /// <summary>
        /// Cleanups all resources.
        /// </summary>
        /// <param name="disposing">GC has detected, that the object must be cleaned</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dispose only resets the fields, including the password, to empty values. It
                    // releases no other resources.
                    Clear();
                }
            }
            disposedValue = true;
        }

        /// <summary>
        /// Finalized and Cleans the Object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion Class Destructors

    }
}
