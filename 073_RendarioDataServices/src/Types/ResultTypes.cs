using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Polymorphic result base. The KnownTypes let a service return ImageResult or ItemResult where
    /// ResultBase is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ImageResult))]
    [KnownType(typeof(ItemResult))]
    public abstract class ResultBase
    {
        /// <summary>
        /// The private field is the data member, so the serializer writes it directly and skips the
        /// property.
        /// </summary>
        [DataMember]
        private ActivityExecution activityExecution;

        /// <summary>
        /// Gets or sets the Activity Execution of this result object
        /// </summary>
        public ActivityExecution ActivityExecution
        {
            get
            {
                return this.activityExecution;
            }

            set
            {
                this.activityExecution = value;
            }
        }
    }

    /// <summary>
    /// A result that carries a single item.
    /// </summary>
    [DataContract]
    public class ItemResult : ResultBase, IHasItem
    {
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        [DataMember]
        public Item Item { get; set; }
    }
}
