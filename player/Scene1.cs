using UnityEngine;
using UnityEngine.UI;
using Sdkbox;

/// <summary>Scene 1 as the Unity scene would hold it: only what the code cannot make by itself.</summary>
public static class Scene1
{
	public static void Build()
	{
		GameObject selectObj = Setup.Obj("Select");
		Select select = Setup.Script<Select>(selectObj);

		// canvas1: the level select; canvas2: the store, hidden at start.
		GameObject canvas1 = Setup.Obj("canvas1");
		GameObject canvas2 = Setup.Obj("canvas2", 0f, 0f, 0f, null, false);
		select.canvas1 = canvas1;
		select.canvas2 = canvas2;

		// The loading panel with its bar, empty at start (Select widens it up to 3.77).
		GameObject loading = Setup.Obj("loading", 0f, -3f, 0f, canvas1);
		Setup.Obj("bar", -1.9f, 0f, 0f, loading).GetComponent<SpriteRenderer>().size = new Vector2(0f, 0.26f);
		select.Obj = loading;

		// The main image waits above the screen until loading is over.
		Setup.Obj("mainimg", 0f, 8f, 1f, canvas1);

		// The five level buttons call sel(1..5); 2 and 4 are disabled until their level is opened,
		// 3 and 5 (bought in the store) are not interactable until loading is over. Image2..Image5
		// are the lock covers over buttons 2 to 5.
		Image[] flares = new Image[5];
		GameObject[] buttons = new GameObject[5];
		for (int n = 1; n <= 5; n++)
		{
			GameObject button = Setup.Obj("button" + n, n % 2 == 1 ? -1.2f : 1.2f, 2.5f - n * 1.2f, 0f, canvas1);
			flares[n - 1] = Setup.Obj("flare" + n, 0f, 0f, 0.1f, button).GetComponent<Image>();
			Button ui = Setup.UIButton(button, selectObj, "sel", n, n != 3 && n != 5);
			ui.enabled = n != 2 && n != 4;
			if (n > 1)
			{
				Setup.Obj("Image" + n, 0f, 0f, -0.1f, button).GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
			}
			buttons[n - 1] = button;
		}
		select.flare1 = flares[0];
		select.flare2 = flares[1];
		select.flare3 = flares[2];
		select.flare4 = flares[3];
		select.flare5 = flares[4];
		select.btn3 = buttons[2];
		select.btn5 = buttons[4];

		// shop opens the store once the main image has landed; home goes back to the menu.
		GameObject shop = Setup.Obj("shop", 1.8f, 3.8f, 0f, canvas1);
		Setup.UIButton(shop, selectObj, "shopBtn", null, false);
		select.shopbtn = shop;
		Setup.UIButton(Setup.Obj("home", -1.8f, 3.8f, 0f, canvas1), selectObj, "mainMenu");

		// The store: its background (shopBtn grows it to full scale) and close.
		GameObject bg = Setup.Obj("bg", 0f, 0f, 0f, canvas2);
		bg.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		Setup.UIButton(Setup.Obj("close", 1.8f, 3.8f, 0f, canvas2), selectObj, "closeStore");

		Setup.Sound();

		// InApp gets the bought product from the billing plug-in's success callback.
		InApp inApp = Setup.Script<InApp>(Setup.Obj("InApp"));
		inApp.btn3 = buttons[2];
		inApp.btn5 = buttons[4];

		// The billing plug-in with the store's products; a paid purchase calls InApp.onSuccess.
		GameObject iapObj = Setup.Obj("IAP");
		IAP iap = Setup.Script<IAP>(iapObj);
		iap.products.Add(new Product("gummy", "syvador.candy.making.gummy"));
		iap.products.Add(new Product("pretzels", "syvador.candy.making.pretzels"));
		iap.products.Add(new Product("allreset", "syvador.candy.making.allreset"));
		iap.products.Add(new Product("test", "android.test.purchased"));
		iap.onSuccess = inApp.onSuccess;

		// The store's buttons buy a product by its name.
		Setup.UIButton(Setup.Obj("buy gummy", 0f, 1.5f, 0f, canvas2), iapObj, "purchase", "gummy");
		Setup.UIButton(Setup.Obj("buy pretzels", 0f, 0f, 0f, canvas2), iapObj, "purchase", "pretzels");
		Setup.UIButton(Setup.Obj("buy all", 0f, -1.5f, 0f, canvas2), iapObj, "purchase", "allreset");
	}
}
