// Stand-in for the third-party B'Protected licence-server client (LicenceManagement.BProtected.Service:
// LicenceServiceControl, ApplicationAccess, LicenceAdministrator, LicenceActivator, enmLicenceState,
// enmLicenceType, LicenceProperties). The licence server cannot be had: this stand-in always refuses.
// Products can be registered (kept in this process), but no licence is ever activated: every product
// reports the unknown (not activated) state, and trial start, activation, deactivation and check-out fail.
using System;
using System.Collections.Generic;

namespace LicenceManagement.BProtected.Service
{
	public enum enmLicenceState
	{
		enmLS_Unknown = 0,
		enmLS_Trial = 1,
		enmLS_Activated = 2,
	}

	public enum enmLicenceType
	{
		enmLT_Unknown = 0,
		enmLT_Permanent = 1,
		enmLT_TimeLimited = 2,
	}

	public struct LicenceProperties
	{
		public enmLicenceState m_LicenceState;
		public enmLicenceType m_LicenceType;
		public DateTime m_ExpiryDate;
		public bool m_Expired;
		public int m_Flags;
	}

	public class LicenceServiceControl : IDisposable
	{
		internal static readonly Dictionary<string, LicenceAdministrator.Product> RegisteredProducts = new Dictionary<string, LicenceAdministrator.Product>();

		public ApplicationAccess CreateApplicationAccess(string productId, string userName)
		{
			return new ApplicationAccess(productId);
		}

		public LicenceAdministrator CreateLicenceAdministrator(bool asAdministrator)
		{
			return new LicenceAdministrator();
		}

		public LicenceActivator CreateLicenceActivator(string productId)
		{
			return new LicenceActivator(productId);
		}

		public void Dispose()
		{
		}
	}

	public class ApplicationAccess : IDisposable
	{
		private readonly string productId;

		internal ApplicationAccess(string productId)
		{
			this.productId = productId;
		}

		/// <summary>
		/// No licence is ever activated here: every product, registered or not, is in the unknown state.
		/// </summary>
		public LicenceProperties GetLicenceProperties()
		{
			return new LicenceProperties { m_LicenceState = enmLicenceState.enmLS_Unknown, m_LicenceType = enmLicenceType.enmLT_Unknown };
		}

		public void CheckOutLicence(short licenceIndex)
		{
			throw new InvalidOperationException($"No licence of product {productId} is activated; nothing can be checked out.");
		}

		public void Dispose()
		{
		}
	}

	public class LicenceAdministrator : IDisposable
	{
		public struct Product
		{
			public string m_ProductID;
			public string m_ProductName;
			public string m_ProductKey;
		}

		private readonly IEnumerator<Product> products;

		internal LicenceAdministrator()
		{
			lock (LicenceServiceControl.RegisteredProducts)
			{
				products = new List<Product>(LicenceServiceControl.RegisteredProducts.Values).GetEnumerator();
			}
		}

		public bool GetNextProduct(out Product product)
		{
			var found = products.MoveNext();
			product = found ? products.Current : default(Product);
			return found;
		}

		public void RegisterProduct(string productId, string productName, string productKey, string activationServer, string activationUrl)
		{
			lock (LicenceServiceControl.RegisteredProducts)
			{
				LicenceServiceControl.RegisteredProducts[productId] = new Product { m_ProductID = productId, m_ProductName = productName, m_ProductKey = productKey };
			}
		}

		public void SetProductKey(string productId, string productKey)
		{
			lock (LicenceServiceControl.RegisteredProducts)
			{
				if (!LicenceServiceControl.RegisteredProducts.TryGetValue(productId, out var product))
				{
					throw new InvalidOperationException($"Product {productId} is not registered.");
				}

				product.m_ProductKey = productKey;
				LicenceServiceControl.RegisteredProducts[productId] = product;
			}
		}

		public void Dispose()
		{
		}
	}

	public class LicenceActivator : IDisposable
	{
		private readonly string productId;

		internal LicenceActivator(string productId)
		{
			this.productId = productId;
		}

		public void Trial(string trialKey)
		{
			throw new InvalidOperationException($"The licence server refused to start a trial of product {productId}.");
		}

		public void Activate()
		{
			throw new InvalidOperationException($"The licence server refused to activate product {productId}.");
		}

		public void Deactivate()
		{
			throw new InvalidOperationException($"No licence of product {productId} is activated; there is nothing to deactivate.");
		}

		public void Dispose()
		{
		}
	}
}
