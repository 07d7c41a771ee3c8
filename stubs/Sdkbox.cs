// Stands in for the Sdkbox IAP plug-in, namespace Sdkbox: the Product it reports and the IAP
// component a scene holds, whose purchase(name) the store buttons call and whose callbacks the scene
// wires to the game (InApp.onSuccess). There is no store: a purchase answers "not paid" (onFailure)
// unless a test has called IAP.PayForTests(true); then it answers paid (onSuccess with the product).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sdkbox
{
	public class Product
	{
		/// <summary>The name the game purchases it by.</summary>
		public string name;
		/// <summary>The store's product id.</summary>
		public string id;

		public Product(string name, string id)
		{
			this.name = name;
			this.id = id;
		}
	}

	public class IAP : MonoBehaviour
	{
		static bool paid;

		static IAP()
		{
			Engine.Cleared += () => paid = false;
		}

		/// <summary>For tests only: makes every purchase from now on answer paid (true) or not paid (false).
		/// Engine.Reset sets it back to not paid.</summary>
		public static void PayForTests(bool paidForTests)
		{
			paid = paidForTests;
		}

		/// <summary>The products as the scene configures them (name → id).</summary>
		public List<Product> products = new List<Product>();

		public Action<Product> onSuccess;
		public Action<Product, string> onFailure;

		public void purchase(string name)
		{
			Product product = products.Find(p => p.name == name);
			if (product == null)
			{
				Engine.Print("Purchase " + name + ": unknown product");
				Answer(onFailure, new Product(name, null), "unknown product");
			}
			else if (!paid)
			{
				Engine.Print("Purchase " + product.id + ": not paid");
				Answer(onFailure, product, "not paid");
			}
			else
			{
				Engine.Print("Purchase " + product.id + ": paid");
				if (onSuccess != null)
				{
					try { onSuccess(product); }
					catch (Exception e) { Engine.Report(e); }
				}
			}
		}

		static void Answer(Action<Product, string> callback, Product product, string message)
		{
			if (callback != null)
			{
				try { callback(product, message); }
				catch (Exception e) { Engine.Report(e); }
			}
		}
	}
}
