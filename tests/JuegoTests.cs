/*
 * Drives the game through Juego's text commands and checks the status line, or components looked
 * up by name. Nivel starts over from scene 0 and enters the level, Correr keeps the last reply,
 * and Forma switches form by writing tipoActual and waiting. Engine state is static and shared by
 * every test, so each test begins with Iniciar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;
using Xunit;

/// <summary>
/// Cada trabajo del juego, armado y jugado por el inicio (example/) como lo hace un jugador.
/// </summary>
public class JuegoTests
{
	public JuegoTests()
	{
		// Debug.Log writes script exceptions to Console.Error; this silences them for the whole
		// process, and xUnit builds a new instance before each test.
		Console.SetError(TextWriter.Null);
	}

	/// <summary>
	/// Entra al nivel, espera la transformación de entrada en BABOSA y corre los comandos.
	/// </summary>
	static string Nivel(params string[] comandos)
	{
		Juego.Iniciar();
		// After this the frame counter stands at 62, the count the ninio test builds on.
		return Correr(new[] { "send cinematica FinishCinematic", "frames 62" }.Concat(comandos).ToArray());
	}

	/// <summary>
	/// Corre los comandos; devuelve la última línea de estado.
	/// </summary>
	static string Correr(params string[] comandos)
	{
		string estado = null;
		foreach (string comando in comandos)
		{
			// Keeps the last non-null reply, which may be an error such as no such command, so a
			// typo shows up as a failed Contains.
			estado = Juego.Comando(comando) ?? estado;
		}
		return estado;
	}

	static T De<T>(string nombre)
	{
		return Juego.Objeto(nombre).GetComponent<T>();
	}

	static string Forma(int tipo)
	{
		// Sets the form directly instead of through symbols, then waits as long as Nivel does.
		De<SelectorPersonajes>("jugador").tipoActual = tipo;
		return Correr("frames 62");
	}

	[Fact]
	public void LaFormaVisibleSigueLosEjesYLasOcultasNo()
	{
		Nivel();
		Forma(2);
		string estado = Correr("axis Horizontal -1", "axis Vertical 0.5", "frames 2");
		Assert.Contains("form=gallina", estado);
		// Both axes carry into the velocity after two frames; only the visible gallina flips its
		// scale.
		Assert.Contains("velocity=(-10.00,5.00)", estado);
		Assert.True(De<Transform>("gallina").localScale.x < 0);
		Assert.True(De<Transform>("babosa").localScale.x > 0);
	}

	[Fact]
	public void AbueloDisparaQuietoCadaMedioSegundoHaciaDondeMira()
	{
		Nivel();
		Assert.Contains("form=abuelo", Forma(0));
		// Holding the key while moving fires nothing; once still, 26 frames bring one bullet and
		// 25 more, 0.5 s at 0.02 s a frame, a second.
		Assert.Contains("bullets=0", Correr("axis Horizontal -1", "key LeftShift down", "frames 30"));
		Assert.Contains("bullets=1", Correr("axis Horizontal 0", "frames 26"));
		// Objeto returns the first match and new objects join the end of Host.scene, so both reads
		// find the older bullet.
		float x = Juego.Objeto("bala(Clone)").transform.position.x;
		Assert.Contains("bullets=2", Correr("frames 25"));
		Assert.True(Juego.Objeto("bala(Clone)").transform.position.x < x - 4);
		Assert.Contains("bullets=1", Correr("frames 10"));
	}

	[Fact]
	public void GallinaYOsoGolpeanUnaVezPorToque()
	{
		Nivel();
		Forma(2);
		Assert.Contains("strikes=1", Correr("key LeftShift down", "frames 3"));
		Assert.Equal(1, Host.scene.Count(o => o.name == "armaCortaGallina(Clone)"));
		Assert.Contains("strikes=0", Correr("frames 13"));
		// A new strike needs a release and a new press; touching the enemy removes it and sets the
		// enemy's atacado trigger.
		Assert.Contains("strikes=1", Correr("key LeftShift up", "frames 1", "key LeftShift down", "frames 1"));
		Assert.Contains("strikes=0", Correr("touch armaCortaGallina(Clone) enemigo", "frames 1"));
		Assert.Equal("atacado", De<Animator>("enemigo").lastTrigger);

		Correr("key LeftShift up");
		Forma(3);
		Assert.Contains("form=oso", Correr("key LeftShift down", "frames 1"));
		Assert.Equal(1, Host.scene.Count(o => o.name == "armaCortaOso(Clone)"));
	}

	[Fact]
	public void ElEnemigoPatrullaYMuereAlTercerGolpe()
	{
		Nivel();
		List<float> x = new List<float>();
		for (int i = 0; i < 80; i++)
		{
			Juego.Comando("frames 1");
			x.Add(Juego.Objeto("enemigo").transform.position.x);
		}
		// 80 frames, 1.6 s, must carry the enemy past 8.4 and below 6.3 from its start at x 6.
		Assert.True(x.Max() > 8.4f && x.Min() < 6.3f);

		Forma(0);
		Correr("key LeftShift down");
		for (int golpe = 1; golpe <= 3; golpe++)
		{
			Assert.Contains("enemy=(", Correr("frames 26"));
			// The enemy is there before each of the three hits and gone one frame after the last.
			Assert.Contains("bullets=0", Correr("touch bala(Clone) enemigo", "frames 1"));
		}
		Assert.Contains("enemy=gone", Correr("frames 1"));
	}

	[Fact]
	public void ElEnemigoEmpujaAlJugadorYSinVidasSeRecargaElNivel()
	{
		string estado = Nivel("touch enemigo jugador", "frames 5");
		Assert.Contains("vida=4", estado);
		Assert.Contains("lives=11110", estado);
		// One hit takes a life and pushes the player left; four more in the same frame reload the
		// level, with vida back to 5.
		Assert.True(De<Rigidbody2D>("jugador").velocity.x < -3);

		estado = Correr("touch enemigo jugador", "touch enemigo jugador", "touch enemigo jugador", "touch enemigo jugador", "frames 1");
		Assert.Contains("scene 1", estado);
		Assert.Contains("vida=5", estado);
	}

	[Fact]
	public void LosSimbolosDeSuFormaLaHacenEvolucionar()
	{
		string estado = Nivel("touch simbologallina0 jugador", "touch simbolobabosa0 jugador", "frames 1");
		// As babosa, a gallina symbol is ignored and a babosa one is taken: one of two icons lit,
		// collider offset y 0.3.
		Assert.Contains("symbols=10", estado);
		Assert.NotNull(Juego.Objeto("simbologallina0"));
		Assert.Null(Juego.Objeto("simbolobabosa0"));
		Assert.Equal(0.3f, De<CircleCollider2D>("jugador").offset.y, 3);

		// The second symbol starts the change: music still babosa below full volume, then gallina
		// after 32 more frames, at full volume 50 later.
		Assert.Contains("music=babosa@0.", Correr("touch simbolobabosa1 jugador", "frames 30"));
		estado = Correr("frames 32");
		Assert.Contains("form=gallina tipoActual=2 evolucion=0", estado);
		Assert.Contains("music=gallina@0.", estado);
		Assert.Contains("music=gallina@1.00", Correr("frames 50"));
		Assert.Equal(0, De<CircleCollider2D>("jugador").offset.y, 3);

		Assert.Contains("form=oso", Correr("touch simbologallina0 jugador", "touch simbologallina1 jugador", "touch simbologallina2 jugador", "frames 62"));
		estado = Correr("touch simbolooso0 jugador", "touch simbolooso1 jugador", "touch simbolooso2 jugador", "touch simbolooso3 jugador", "frames 62");
		Assert.Contains("form=abuelo tipoActual=0", estado);
	}

	[Fact]
	public void LasMejorasSeTomanYSeGastan()
	{
		string estado = Nivel("touch armaBoost babosa", "touch dobleSaltoBoost babosa", "frames 1");
		Assert.Contains("pickups= tengoArma=babosa tengoDobleSalto=babosa", estado);
	}

	[Fact]
	public void LaCamaraSeAcercaAlJugador()
	{
		Nivel("axis Horizontal 1", "frames 10");
		Vector3 camara = Juego.Objeto("camara").transform.position;
		Assert.True(camara.x > 0 && camara.x < Juego.Objeto("jugador").transform.position.x);

		De<CamaraMia>("camara").cambiarPos(Juego.Objeto("destino").transform);
		Assert.Equal(new Vector3(20, 3.9f, -10), Juego.Objeto("camara").transform.position);
	}

	[Fact]
	public void ElTransportadorFundeANegroMueveYVuelve()
	{
		string estado = Nivel("touch trasportar jugador", "frames 3");
		// The touch only starts the fade; the player stays put until the fader gets completa, sent
		// by hand since Animator plays nothing.
		Assert.Contains("player=(0.00,0.00)", estado);
		Assert.Contains("fader=fadeOut", estado);

		estado = Correr("send fader completa", "frames 2");
		Assert.Contains("player=(20.00,3.00) velocity=(0.00,0.00) camera=(20.00,3.90)", estado);
		Assert.Contains("fader=fadeIn", estado);

		// Another touch right after arriving starts no new fade; after 125 more frames, 2.5 s, one
		// does.
		Assert.Contains("fader=fadeIn", Correr("send fader completa", "touch trasportar jugador", "frames 2"));
		Assert.Contains("fader=fadeOut", Correr("frames 125", "touch trasportar jugador", "frames 1"));
	}

	[Fact]
	public void LosIconosSeAcomodanAlAnchoDePantalla()
	{
		Nivel();
		RectTransform simbolo = De<RectTransform>("iconobabosa1");
		Assert.Equal(new Vector2(150, 120), simbolo.sizeDelta);
		Assert.Equal(new Vector2(225, -80), simbolo.anchoredPosition);
		RectTransform vida = De<RectTransform>("vida1");
		Assert.Equal(new Vector2(125, 100), vida.sizeDelta);
		Assert.Equal(new Vector2(-172.5f, -70), vida.anchoredPosition);
	}

	[Fact]
	public void LaCinematicaPreguntaYLlevaAlNivel()
	{
		Juego.Iniciar();
		// Two OnYes move to the first message and two more to the next; OnNo hides the second
		// group.
		Assert.Contains("trigger=Pause buttonsQ1=True buttonsQ2=True", Correr("send cinematica OnPlayButton", "frames 1"));
		Assert.Contains("sureMessage=\"No entendiste la historia\"", Correr("send cinematica OnYes", "send cinematica OnYes", "frames 1"));
		Assert.Contains("sureMessage=\"Eso no es algo que el abuelo haría\"", Correr("send cinematica OnYes", "send cinematica OnYes", "frames 1"));
		Assert.Contains("trigger=continueStory buttonsQ1=True buttonsQ2=False", Correr("send cinematica OnNo", "frames 1"));
		Assert.Contains("scene 1", Correr("send cinematica FinishCinematic", "frames 1"));
	}

	[Fact]
	public void ElNinioLlevaAlJugadorALaEscena2()
	{
		// A touch with the enemy doesn't move on; one with the player loads index 2, which has no
		// builder, so only the prefix prints.
		Assert.Contains("scene 1", Nivel("touch ninio enemigo", "frames 1"));
		Assert.Equal("frame 64 scene 2", Correr("touch ninio jugador", "frames 1"));
	}
}
