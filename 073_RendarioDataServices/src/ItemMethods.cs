using Rendario.DataServices.Types;
using System.Collections.Generic;

namespace Rendario.DataServices
{
    /// <summary>
    /// Groups the item calls to the data service. Every call runs through ServiceHelper together
    /// with the owning Service.
    /// </summary>
    public class ItemMethods
    {
        private readonly Service service;

        /// <summary>
        /// Internal, so callers outside this assembly get an instance only through Service.
        /// </summary>
        internal ItemMethods(Service svc)
        {
            service = svc;
        }

        /// <summary>
        /// Places the given/existing Item into the container 
        /// Item, with the given/desired Locator, and creates a new Locator as specified.
        /// </summary>
        /// <param name="placedItemID">The DSID of the Item to place.</param>
        /// <param name="toItemID">The DSID of the container _item.</param> 
        /// <param name="toLocator">The new Locator to use/use/create for the container _item.</param>
        public void PlaceItem(Types.DSID placedItemID, Types.DSID toItemID, Types.LocationBase toLocator)
        {
            // Passing null for both source arguments means the item is not taken out of any
            // container before it is placed.
            MoveItem(placedItemID, null, null, toItemID, toLocator);
        }

        /// <summary>
        /// Moves the given Item from the given source Item with the given source Locator 
        /// into the given container Item, with the given destination Locator.
        /// </summary>
        /// <param name="itemID">The DSID of the Item to move.</param>
        /// <param name="fromItemID">The DSID of the container Item to remove this Item from. Specify null to not remove it from a container.</param>
        /// <param name="fromLocator">The sources' Locator.</param>
        /// <param name="toItemID">The DSID of the target container Item.</param>
        /// <param name="toLocator">The target Locator for the Item.</param>
        public void MoveItem(Types.DSID itemID, Types.DSID fromItemID, Types.LocationBase fromLocator, Types.DSID toItemID, Types.LocationBase toLocator)
        {
            ServiceHelper.ExecServiceMethod(delegate ()
            {
                // The move runs under the current session handle. No method args are sent.
                service.ServiceProxy.MoveItem(itemID, fromItemID, fromLocator, toItemID, toLocator, service.SessionHandle, null);
            }, service);
        }

        /// <summary>
        /// Gets the availabe locators for this container _item.
        /// This can be used to indentify what locators (and therefore which containers) an _item can be placed into or used.
        /// </summary>
        /// <param name="containerItemID">The DSID of the container to retrieve locator information for.</param>
        internal List<LocationBase> GetLocators(Types.DSID containerItemID)
        {
            // The helper's result is cast back to the list type. A result of any other type makes
            // the cast throw.
            return (List<LocationBase>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetLocators(containerItemID);
            }, service);
        }

        /// <summary>
        /// Gets the contents (deep) of the given _item.
        /// </summary>
        /// <param name="itemID">The item whose contents to get.</param>
        public ItemDictionary GetItemContents(Types.DSID itemID)
        {
            // A null DSID becomes DSID.Empty rather than being passed through. Only the DSID is
            // set on the wrapper Item, and every other property keeps its default.
            Item wItem = new Item() { DSID = itemID ?? Types.DSID.Empty };
            return GetItemContents(wItem);
        }

        /// <summary>
        /// Gets the contents (deep) of the given _item. The item can have its DSID and type property values null, 
        /// in which case the item returned will be the root _item.
        /// </summary>
        /// <param name="item">The item whose contents to get.</param>
        public ItemDictionary GetItemContents(Item item)
        {
            return (ItemDictionary)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetItemContents(item, null);
            }, service);
        }

        /// <summary>
        /// Gets an _item by its labels.
        /// </summary>
        /// <param name="labels">The aliquot labels of the _item to get.</param>
        public Item GetItem_ByLabels(LabelsCollection labels)
        {
            return (Item)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetItem_ByLabels(labels, null);
            }, service);
        }

        /// <summary>
        /// Gets an _item by its identifier.
        /// </summary>
        /// <param name="id">The _item identifier.</param>
        public Item GetItem_ByIdentifer(Identifier id)
        {
            return (Item)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetItem_ByIdentifer(id, null);
            }, service);
        }

        public Item GetItem_ByIdentiferAndItemType(Identifier id, ItemType type)
        {
            return (Item)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetItem_ByIdentiferAndItemType(id, type, null);
            }, service);
        }

        /// <summary>
        /// Gets an _item by its DSID.
        /// </summary>
        /// <param name="itemID">The DSID of the _item to get.</param>
        public Item GetItem(DSID itemID)
        {
            return (Item)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetItem(itemID, null);
            }, service);
        }

        public List<Identifier> GetIdentifiers(Item item)
        {
            DSID itemDsid = null;

            // A null item and an item with a null DSID both end up as a null DSID. The overload
            // below treats that as a request for all identifiers, so a null item does not return
            // an empty list.
            if (item != null && item.DSID != null)
            {
                itemDsid = item.DSID;
            }

            return this.GetIdentifiers(itemDsid);
        }

        /// <summary>
        /// Gets an _item's identifiers.
        /// A null DSID can be used to retrieve all identifiers.
        /// </summary>
        /// <param name="itemID">The item whose identifiers to get</param>
        public List<Identifier> GetIdentifiers(DSID itemID)
        {
            return (List<Identifier>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.GetIdentifiers(itemID, null);
            }, service);
        }

        /// <summary>
        /// Saves and item.
        /// </summary>
        /// <param name="item">The _item to save.</param>
        public void SaveItem(Item item)
        {
            // No activity is given, so the method args go out without an ActivityExecutionID.
            this.SaveItem(item, (ActivityExecution)null);
        }

        /// <summary>
        /// Saves an item, along with the activity where this operation occuried. The activity is saved first, if its DSID is null, since it is a dependent object related to the method.
        /// </summary>
        /// <param name="item">The _item to save.</param>
        /// <param name="activityExecution">The activity where this operation has occurred.</param>
        public void SaveItem(Item item, ActivityExecution activityExecution)
        {
            SaveItemMethodArgs methodArgs = new SaveItemMethodArgs();

            if (activityExecution != null)
            {
                // Only the activity's DSID is sent in the method args.
                methodArgs.ActivityExecutionID = activityExecution.DSID;
            }

            // The DSID returned by the service replaces item.DSID, which is how a newly saved item
            // gets its ID. The item must not be null, because this assignment dereferences it.
            item.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate ()
            {
                return service.ServiceProxy.SaveItem(item, service.SessionHandle, methodArgs);
            }, service);

            // This is cleared only after the service call has returned. If the helper throws,
            // neither DSID nor IsDirty is changed.
            item.IsDirty = false;
        }

        /// <summary>
        /// Deletes an item.
        /// </summary>
        /// <param name="itemID">The unique ID of the _item to delete.</param>
        public void DeleteItem(DSID itemID)
        {

            // Both checks run before any service call. Null and Empty are rejected separately,
            // each with its own message.
            if (itemID == null)
            {
                throw new Types.DSArgumentException("DSID cannot be null.");
            }

            if (itemID == Types.DSID.Empty)
            {
                throw new Types.DSArgumentException("DSID cannot be empty.");
            }

            ServiceHelper.ExecServiceMethod(delegate ()
            {
                // Items are removed through the general element delete, marked as
                // ElementType.Item.
                service.ServiceProxy.DeleteElement(itemID, true, Types.ElementType.Item, service.SessionHandle, null);
            }, service);
        }

        /// <summary>
        /// Deletes an item. 
        /// USE WITH CAUTION.
        /// </summary>
        /// <param name="itemID">The unique ID of the _item to delete.</param>
        public void DeleteItem(Item item)
        {
            if (item == null)
            {
                throw new Types.DSArgumentException("Item cannot be null.");
            }

            // A non-null item with a null or empty DSID is still rejected by the checks in the
            // DSID overload.
            this.DeleteItem(item.DSID);
        }
    }
}
