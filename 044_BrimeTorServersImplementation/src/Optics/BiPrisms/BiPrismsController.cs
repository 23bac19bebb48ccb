/*
 * Looks up biprisms by name on the device layer and wraps each one in a BiPrism.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Servers.Implementation.Services;

namespace BrimeTor.Servers.Implementation.Optics.BiPrisms
{
    public class BiPrismsController : IBiPrismsController
    {
        private readonly IBiprisms ompBiPrisms;

        public BiPrismsController(IBiprisms ompBiPrisms)
        {
            this.ompBiPrisms = ompBiPrisms;
        }

        /// <summary>
        /// Builds a new copy of the device's name list on every read, so changing the returned list
        /// does not affect the device.
        /// </summary>
        public List<string> BiPrismNames => new List<string>(ompBiPrisms.Names);

        /// <summary>
        /// The name check uses List.Contains, which is case-sensitive, and an unknown name throws
        /// ArgumentException. Each call wraps the device in a new BiPrism, which reads
        /// motorized-rotation support at that moment.
        /// </summary>
        public BiPrism GetBiPrism(string biPrismName, IConfigurationService configurationService)
        {
            if (!BiPrismNames.Contains(biPrismName))
            {
                throw new ArgumentException("BiPrism " + biPrismName + " name does not exist.");
            }

            var ompBiPrism = ompBiPrisms.GetBiprism(biPrismName);
            return new BiPrism(biPrismName, ompBiPrism, configurationService);
        }
    }
}
