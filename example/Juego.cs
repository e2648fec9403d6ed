// El inicio del juego: hace la parte del anfitrión, que en el juego es Unity. Arma las escenas en código
// (sprites y clips son marcadores vacíos, con nombre), lee un comando por línea, corre los cuadros y
// muestra el estado.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Iniciar must run before Comando; both share the frame counter, which Comando's frames command
/// advances and Estado prints.
/// </summary>
public static class Juego
{
	/// <summary>
	/// Order matters: index i is the tipo of the form with that name and picks clip i, and Nivel
	/// gives the bullet prefab to index 0 and strike prefabs to 2 and 3.
	/// </summary>
	static readonly string[] FORMAS = { "abuelo", "babosa", "gallina", "oso" };
	/// <summary>
	/// Not reset by scene loads: Nivel's 62 frames plus two more single frames print as frame 64.
	/// </summary>
	static int cuadro;

	public static void Main()
	{
		Iniciar();
		string linea;
		while ((linea = Console.ReadLine()) != null)
		{
			string respuesta = Comando(linea);
			if (respuesta != null)
			{
				Console.WriteLine(respuesta);
			}
		}
	}

	/// <summary>
	/// Registra las escenas por su índice y carga la 0, sin teclas ni ejes.
	/// </summary>
	public static void Iniciar()
	{
		Screen.width = 1200;
		// Axes and held keys are static, so without clearing a second Iniciar in the same process
		// would keep the last run's input.
		CrossPlatformInputManager.axes.Clear();
		Input.held.Clear();
		SceneManager.builders[0] = Cinematica;
		SceneManager.builders[1] = Nivel;
		// This only marks index 0 pending; the next Frame clears the old scene, coroutines and
		// Awake/Start records, runs Cinematica and sends Awake, so Start waits a frame.
		SceneManager.LoadScene(0);
		Host.Frame();
		// Reset after that frame so it isn't counted.
		cuadro = 0;
	}

	/// <summary>
	/// Ejecuta una línea; devuelve lo que hay que mostrar, o null.
	/// </summary>
	public static string Comando(string linea)
	{
		// Only spaces split words and runs of them merge; a blank line has no words and prints
		// nothing.
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0)
		{
			return null;
		}
		// Invariant culture parses 0.5 the same in any locale; an unparsable value falls through
		// to the unknown-command reply.
		if (p.Length == 3 && p[0] == "axis" && float.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float valor))
		{
			CrossPlatformInputManager.axes[p[1]] = valor;
		}
		else if (p.Length == 3 && p[0] == "key" && Enum.TryParse(p[1], out KeyCode tecla) && (p[2] == "down" || p[2] == "up"))
		{
			// Held keys are a set, so a repeated down, or an up for a key not held, changes
			// nothing.
			if (p[2] == "down")
			{
				Input.held.Add(tecla);
			}
			else
			{
				Input.held.Remove(tecla);
			}
		}
		else if (p.Length == 2 && p[0] == "frames" && int.TryParse(p[1], out int n))
		{
			// A count of zero or less runs no frame but still returns the status line, the only
			// command that reports state.
			for (int i = 0; i < n; i++)
			{
				Host.Frame();
				cuadro++;
			}
			return Estado();
		}
		else if (p.Length == 3 && (p[0] == "touch" || p[0] == "send"))
		{
			GameObject a = Objeto(p[1]);
			// For send, b is a, so a missing object is reported by the first name.
			GameObject b = p[0] == "touch" ? Objeto(p[2]) : a;
			if (a == null || b == null)
			{
				return "no object named " + (a == null ? p[1] : p[2]);
			}
			if (p[0] == "touch")
			{
				Host.Touch(a, b);
			}
			else
			{
				a.SendMessage(p[2]);
			}
		}
		else
		{
			return "no such command: " + linea;
		}
		return null;
	}

	public static GameObject Objeto(string nombre)
	{
		// The first object in scene order with exactly that name, or null; prefabs are out of the
		// scene, and an object destroyed this frame stays until the frame ends.
		return Host.scene.Find(o => o.name == nombre);
	}

	/// <summary>
	/// La línea de estado, lo que mostraría la pantalla, leída de los objetos mismos.
	/// </summary>
	public static string Estado()
	{
		string estado = "frame " + cuadro + " scene " + SceneManager.loadedIndex;
		if (SceneManager.loadedIndex == 0)
		{
			CinematicController c = Objeto("cinematica").GetComponent<CinematicController>();
			return estado + " trigger=" + c.GetComponent<Animator>().lastTrigger + " buttonsQ1=" + c.buttonsQ1.activeSelf
				+ " buttonsQ2=" + c.buttonsQ2.activeSelf + " sureMessage=\"" + c.sureMessage.text + "\"";
		}
		// Other indexes, such as 2 with no builder, have nothing to read.
		if (SceneManager.loadedIndex != 1)
		{
			return estado;
		}
		// Every lookup here but enemigo expects its object from Nivel to exist.
		GameObject jugador = Objeto("jugador");
		SelectorPersonajes selector = jugador.GetComponent<SelectorPersonajes>();
		// Inactive objects are skipped, so formas and the tengoArma and tengoDobleSalto lists
		// cover only active forms.
		PlatformerCharacter2D[] formas = jugador.GetComponentsInChildren<PlatformerCharacter2D>();
		PlatformerCharacter2D visible = formas.FirstOrDefault(f => f.GetComponent<SpriteRenderer>().enabled);
		GameObject enemigo = Objeto("enemigo");
		VIda vida = Objeto("vida").GetComponent<VIda>();
		Feedback feedback = Objeto("ui").GetComponentsInChildren<Feedback>().FirstOrDefault(f => f.enable);
		AudioSource musica = jugador.GetComponent<AudioSource>();
		// form=transformation wins whenever the player's own sprite is on. The digit lists compare
		// sprites by reference with the shared active one: lives=11110 means the first four life
		// icons show it and the fifth doesn't. bullets and strikes count clones only, the prefabs
		// being out of the scene.
		return estado + " form=" + (jugador.GetComponent<SpriteRenderer>().enabled ? "transformation" : visible?.gameObject.name)
			+ " tipoActual=" + selector.tipoActual + " evolucion=" + selector.evolucion + " vida=" + selector.vida
			+ " player=" + Punto(jugador.transform.position) + " velocity=" + Punto(jugador.GetComponent<Rigidbody2D>().velocity)
			+ " camera=" + Punto(Objeto("camara").transform.position) + " enemy=" + (enemigo == null ? "gone" : Punto(enemigo.transform.position))
			+ " bullets=" + Host.scene.Count(o => o.GetComponent<Bala>() != null) + " strikes=" + Host.scene.Count(o => o.GetComponent<ArmaCorta>() != null)
			+ " lives=" + string.Concat(vida.GetComponentsInChildren<Image>().Select(i => i.sprite == vida.activos ? 1 : 0))
			+ " symbols=" + (feedback == null ? "" : string.Concat(feedback.GetComponentsInChildren<Image>().Select((i, k) => i.sprite == feedback.activos[k] ? 1 : 0)))
			+ " music=" + musica.clip?.name + "@" + musica.volume.ToString("0.00", CultureInfo.InvariantCulture)
			+ " fader=" + Objeto("fader").GetComponent<Animator>().lastTrigger
			+ " pickups=" + string.Join(",", new[] { "armaBoost", "dobleSaltoBoost" }.Where(n => Objeto(n) != null))
			+ " tengoArma=" + string.Join(",", formas.Where(f => f.tengoArma).Select(f => f.gameObject.name))
			+ " tengoDobleSalto=" + string.Join(",", formas.Where(f => f.tengoDobleSalto).Select(f => f.gameObject.name));
	}

	static string Punto(Vector2 v)
	{
		// Vector3 arguments convert to Vector2 and lose z, so the camera prints as (x,y).
		return string.Format(CultureInfo.InvariantCulture, "({0:0.00},{1:0.00})", v.x, v.y);
	}

	/// <summary>
	/// Escena 0, la cinemática de entrada.
	/// </summary>
	static void Cinematica()
	{
		GameObject cinematica = new GameObject("cinematica");
		cinematica.AddComponent<Animator>();
		CinematicController controlador = cinematica.AddComponent<CinematicController>();
		controlador.buttonsQ1 = Ui("buttonsQ1", null);
		controlador.buttonsQ2 = Ui("buttonsQ2", null);
		// Only the second button group starts hidden, so buttonsQ2=False shows until a script
		// turns it on.
		controlador.buttonsQ2.SetActive(false);
		controlador.sureMessage = Ui("sureMessage", null).AddComponent<Text>();
	}

	/// <summary>
	/// Escena 1, el nivel.
	/// </summary>
	static void Nivel()
	{
		SelectorPersonajes selector = Crear<SelectorPersonajes>("jugador", "jugadorGGJ", 0, 0);
		GameObject jugador = selector.gameObject;
		selector.tipoActual = 1;
		selector.clips = FORMAS.Select(f => new AudioClip { name = f }).ToArray();
		jugador.AddComponent<Animator>();
		jugador.AddComponent<SpriteRenderer>();
		jugador.AddComponent<Rigidbody2D>();
		jugador.AddComponent<BoxCollider2D>();
		jugador.AddComponent<AudioSource>();

		// One shared sprite each, since Estado tells active icons by reference equality.
		Sprite inactivo = new Sprite { name = "inactivo" };
		Sprite activo = new Sprite { name = "activo" };
		GameObject ui = Ui("ui", null);
		ui.tag = "ui";
		PlatformerCharacter2D[] personajes = new PlatformerCharacter2D[4];
		for (int i = 0; i < 4; i++)
		{
			// As children of the player, forms move with it and are what GetComponentsInChildren
			// finds.
			GameObject forma = new GameObject(FORMAS[i]) { tag = "jugador" };
			forma.transform.parent = jugador.transform;
			personajes[i] = forma.AddComponent<PlatformerCharacter2D>();
			personajes[i].tipo = i;
			forma.AddComponent<Platformer2DUserControl>();
			forma.AddComponent<Animator>();
			forma.AddComponent<SpriteRenderer>();
			forma.AddComponent<EdgeCollider2D>();

			// Los símbolos que cada forma junta antes de evolucionar; ABUELO deja el valor de Feedback.
			Feedback feedback = Ui("feedback" + FORMAS[i], ui).AddComponent<Feedback>();
			feedback.p = forma;
			// Forms 1 to 3 get 2, 3 and 4, the counts of symbols placed for them below.
			feedback.cuenta = new[] { feedback.cuenta, 2, 3, 4 }[i];
			feedback.inactivos = Enumerable.Repeat(inactivo, feedback.cuenta).ToArray();
			feedback.activos = Enumerable.Repeat(activo, feedback.cuenta).ToArray();
			for (int k = 0; k < feedback.cuenta; k++)
			{
				Ui("icono" + FORMAS[i] + k, feedback.gameObject).AddComponent<Image>();
			}
		}
		personajes[0].bala = Prefab<Bala>("bala");
		personajes[2].armaCortaGallina = Prefab<ArmaCorta>("armaCortaGallina");
		personajes[3].armaCortaOso = Prefab<ArmaCorta>("armaCortaOso");

		GameObject iconosVida = Ui("vida", null);
		iconosVida.tag = "UIVida";
		VIda vida = iconosVida.AddComponent<VIda>();
		vida.inactivos = inactivo;
		vida.activos = activo;
		for (int k = 0; k < 5; k++)
		{
			Ui("vida" + k, iconosVida).AddComponent<Image>();
		}

		GameObject camara = new GameObject("camara") { tag = "MainCamera" };
		camara.transform.position = new Vector3(0, 0, -10);
		camara.AddComponent<Camera>();
		camara.AddComponent<CamaraMia>();

		GameObject enemigo = Crear<Enemigo>("enemigo", "enemigo", 6, 1).gameObject;
		enemigo.AddComponent<Animator>();
		enemigo.AddComponent<Rigidbody2D>();
		enemigo.AddComponent<EdgeCollider2D>();

		// BABOSA, GALLINA y OSO: tantos símbolos como cada uno junta para evolucionar.
		for (int t = 1; t < 4; t++)
		{
			for (int k = 0; k < t + 1; k++)
			{
				Simbolo simbolo = Crear<Simbolo>("simbolo" + FORMAS[t] + k, "Untagged", 3 * t, 2 + k);
				simbolo.miTipo = t;
				simbolo.yo = k;
			}
		}
		Crear<ArmaBoost>("armaBoost", "Untagged", -3, 0);
		Crear<DobleSaltoBoost>("dobleSaltoBoost", "Untagged", -5, 0);
		GameObject destino = new GameObject("destino");
		destino.transform.position = new Vector3(20, 3, 0);
		Crear<Trasportar>("trasportar", "Untagged", 10, 0).t = destino.transform;
		GameObject fader = new GameObject("fader") { tag = "fader" };
		fader.AddComponent<Fader>();
		fader.AddComponent<Animator>();
		Crear<ScriptNinio>("ninio", "Untagged", 15, 0);
	}

	/// <summary>
	/// Un objeto que se toca: en su lugar, con un collider y su script.
	/// </summary>
	static T Crear<T>(string nombre, string tag, float x, float y) where T : Component, new()
	{
		GameObject o = new GameObject(nombre) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		// Added before T, so it is the Collider2D that GetComponent and Host.Touch use for this
		// object, even for the player, which gets a box collider later.
		o.AddComponent<CircleCollider2D>();
		return o.AddComponent<T>();
	}

	/// <summary>
	/// Un prefab, que no está en la escena.
	/// </summary>
	static GameObject Prefab<T>(string nombre) where T : Component, new()
	{
		GameObject o = Crear<T>(nombre, "Untagged", 0, 0).gameObject;
		// Out of the scene it gets no frame messages and isn't found by name or counted in Estado;
		// only its clones are.
		Host.scene.Remove(o);
		return o;
	}

	static GameObject Ui(string nombre, GameObject padre)
	{
		GameObject o = new GameObject(nombre);
		// It replaces the plain Transform; with a parent, the child keeps its world position.
		RectTransform rect = o.AddComponent<RectTransform>();
		rect.sizeDelta = new Vector2(50, 40);
		if (padre != null)
		{
			rect.parent = padre.transform;
		}
		return o;
	}
}
