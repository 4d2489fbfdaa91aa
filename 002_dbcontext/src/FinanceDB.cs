/*
 * Defines two Entity Framework entity types for the Finance.DB model. Notify is keyed by a Guid
 * and holds a message and two timestamps, and System is keyed by its Version string. Each type has
 * a static factory that fills every non-nullable property through the public setters. Every setter
 * runs the same sequence: a partial Changing hook, ReportPropertyChanging, a validated write to
 * the backing field, ReportPropertyChanged, then a partial Changed hook, so the object context
 * sees each change and other parts of the partial class can react. Type names carry the global::
 * prefix because the entity class named System would otherwise hide the System namespace inside
 * dbcontext.
 */
namespace dbcontext
{
    using global::System;
    using global::System.Data.Objects.DataClasses;
    using global::System.Linq;
    using global::System.Runtime.Serialization;
    
    /// <summary>
    /// Класс сущностей базы данных EntityType
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="Finance.DB", Name="Notify")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Notify : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Notify object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="message">Initial value of the Message property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        /// <param name="deleteDate">Initial value of the DeleteDate property.</param>
        public static Notify CreateNotify(global::System.Guid id, global::System.String message, global::System.DateTime date, global::System.DateTime deleteDate)
        {
            // The object initializer assigns through the property setters, not the fields, so even
            // a new entity goes through change reporting and the non-null check on message.
            return new Notify
            {
                ID = id,
                Message = message,
                Date = date,
                DeleteDate = deleteDate
            };
        }
        #endregion

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The hook runs before anything is reported, so an implementation in another part
                // of the partial class can inspect the incoming value while _ID still holds the
                // old one; with no implementation the call does nothing.
                OnIDChanging(value);
                // Changing is reported before the field is written and Changed after it, so the
                // tracker sees the two notifications paired around the assignment.
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ID");
                OnIDChanged();
            }
        }
        /// <summary>
        /// The backing field for the entity key holds Guid.Empty until a setter assigns it.
        /// </summary>
        private global::System.Guid _ID;
        partial void OnIDChanging(global::System.Guid value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Message
        {
            get
            {
                return _Message;
            }
            set
            {
                OnMessageChanging(value);
                ReportPropertyChanging("Message");
                // The false argument marks the value as non-nullable, matching IsNullable=false
                // above, so SetValidValue rejects a null message instead of storing it.
                _Message = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Message");
                OnMessageChanged();
            }
        }
        private global::System.String _Message;
        partial void OnMessageChanging(global::System.String value);
        partial void OnMessageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                OnDateChanging(value);
                ReportPropertyChanging("Date");
                // DateTime is a value type, so no null check is involved here, unlike the string
                // properties.
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DeleteDate
        {
            get
            {
                return _DeleteDate;
            }
            set
            {
                OnDeleteDateChanging(value);
                ReportPropertyChanging("DeleteDate");
                _DeleteDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeleteDate");
                OnDeleteDateChanged();
            }
        }
        private global::System.DateTime _DeleteDate;
        partial void OnDeleteDateChanging(global::System.DateTime value);
        partial void OnDeleteDateChanged();

        #endregion
    
    }
    
    /// <summary>
    /// Класс сущностей базы данных EntityType
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="Finance.DB", Name="System")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class System : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new System object.
        /// </summary>
        /// <param name="version">Initial value of the Version property.</param>
        public static System CreateSystem(global::System.String version)
        {
            // System has a single property, which is also its entity key, so the factory needs
            // only the version string.
            return new System
            {
                Version = version
            };
        }
        #endregion

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Version
        {
            get
            {
                return _Version;
            }
            set
            {
                OnVersionChanging(value);
                ReportPropertyChanging("Version");
                // Version is both the key and non-nullable; passing false makes a null version
                // fail at assignment rather than later.
                _Version = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Version");
                OnVersionChanged();
            }
        }
        private global::System.String _Version;
        partial void OnVersionChanging(global::System.String value);
        partial void OnVersionChanged();

        #endregion
    
    }
}
