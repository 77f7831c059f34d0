// The start: does the engine's part. It builds the scene in code, runs its frames,
// and passes each typed line to the AdsManager method that it names, as a button's OnClick would.
using System;
using System.Reflection;
using UnityEngine;

public class Program {

	public static AdsManager BuildScene()
	{
		Application.platform = RuntimePlatform.Android;
		GameObject game = new GameObject();
		AdsManager ads = game.AddComponent<AdsManager>();
		game.AddComponent<gameConfigs>();
		game.AddComponent<GameConfigs2015>();
		game.AddComponent<InAppPurchaseManager>();
		game.AddComponent<Status>();
		new GameObject().AddComponent<PlusButtonsAPIExample>();
		Engine.Frame(0);
		return ads;
	}

	static void Main()
	{
		AdsManager ads = BuildScene();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length > 0)
			{
				MethodInfo button = typeof(AdsManager).GetMethod(words[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if(button == null)
				{
					Console.WriteLine("No button " + words[0]);
				}
				else
				{
					try
					{
						ParameterInfo[] parameters = button.GetParameters();
						button.Invoke(ads, parameters.Length == 0 ? null : new object[] { Convert.ChangeType(words[1], parameters[0].ParameterType) });
					}
					catch(Exception e)
					{
						// The engine logs what a button throws and goes on.
						Console.WriteLine(e.InnerException?.Message ?? e.Message);
					}
				}
			}
			for(int frame = 0; frame < 30; frame++)
			{
				Engine.Frame(1f / 30);
			}
		}
	}
}
