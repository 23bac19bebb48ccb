namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Identifies the type of a data element as defined in DataServices SchemaStrings
    /// </summary>
    public enum ElementType
    {
        /// <summary />
        Unknown = 0,
        /// <summary />
        Item,
        /// <summary />
        Agent,
        /// <summary />
        SoftwareInstance,
        /// <summary />
        Activity,
        /// <summary />
        ActivityExecution,
        /// <summary />
        File,
        /// <summary />
        Comment,
        /// <summary />
        Computer,
        /// <summary />
        ActivityVersion = 10, 
        /// <summary />
        Metadata,
        /// <summary />
        Query,
        /// <summary />
        SiteList,
        /// <summary />
        PropertySet,
        /// <summary />
        SampleMap,
        /// <summary />
        ElementGroup,
    };
}
