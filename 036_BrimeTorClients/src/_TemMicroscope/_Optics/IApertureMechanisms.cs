namespace BrimeTor.Clients._TemMicroscope._Optics
{
    /// <summary>
    /// The aperture mechanism collection. Each mechanism has phisical dimensions (mm) and is placed exactly on the microscope column.
    /// Becuase of that each aperture mechanism, depending on the microscope, could be specific to one of the condensers or can be shared amonfst couple of them. Please refer to the different _Apertures interfaces (C1, C2, C3, Objective or SA) which holds all the apertures visible to the user.
    /// </summary>
    public interface IApertureMechanisms
    {
        /// <summary>
        /// Gets the C1 aperture mechanism 
        /// </summary>
        Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism C1 { get; }

        /// <summary>
        /// Gets the C2 aperture mechanism 
        /// </summary>
        Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism C2 { get; }

        /// <summary>
        /// Gets the C3 aperture mechanism
        /// </summary>
        Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism C3 { get; }

        /// <summary>
        /// Gets the objective lens aperture mechanism 
        /// </summary>
        Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism Objective { get; }

        /// <summary>
        /// the selected area aperture mechanism
        /// </summary>
        Clients.TemMicroscope.DynamicObjects.Proxies.ApertureMechanism SA { get; }
    }
}
