/*
 * Checks energy regained from a saved clock set minutes in the past, and the MoreEnergy button.
 * Partida builds each game through PartidaGuardada, so the clock and energy are read back on a new
 * start before frames run and labels, Inventario and prefs are read.
 */
using System;
using UnityEngine;
using Xunit;
using static Juego;

public class EnergiaTests
{
    /// <summary>A game after the tutorial at that energy, its clock that many minutes back.</summary>
    static void Partida(int energia, int minutos)
    {
        PartidaGuardada(() =>
        {
            Inventario.tuto = 10;
            Inventario.energia = energia;
            Inventario.contenedores[0].cantidad = 100;
            Inventario.contenedores[1].cantidad = 100;
            // The sysString pref holds the clock as DateTime.ToBinary text, and Now minus minutos
            // makes that much time seem to have passed since the save.
            PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-minutos).ToBinary().ToString());
        });
    }

    [Fact]
    public void LaEnergiaVuelveConElTiempoHastaElTope()
    {
        Partida(3, 12);
        Motor.Correr(1);
        Assert.Equal(" : 5", Texto("Energia"));
        Assert.StartsWith("MÁS ENERGÍA EN: 4:", Texto("EnergiaExp"));
        // With 40 minutes gone the energy stops at 7, and the countdown label is left blank.
        Partida(3, 40);
        Motor.Correr(1);
        Assert.Equal(7, Inventario.energia);
        Assert.Equal(" : 7", Texto("Energia"));
        Assert.Equal(" ", Texto("EnergiaExp"));
        SinErrores();
    }

    [Fact]
    public void ElSelectorDeRestauranteMuestraLaEnergiaRecuperada()
    {
        Partida(3, 12);
        Tocar("J");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(" : 5", Texto("Energia"));
    }

    [Fact]
    public void SinEnergiaElVideoDaTres()
    {
        Partida(0, 0);
        Tocar("MoreEnergy");
        Assert.Equal(3, Inventario.energia);
        Assert.Equal(3, PlayerPrefs.GetInt("Energia"));
    }

    [Fact]
    public void ConEnergiaMoreEnergyMandaALaTienda()
    {
        Partida(4, 0);
        Tocar("MoreEnergy");
        Assert.Equal("COMPRA MÁS ENERGÍA EN LA TIENDA", Texto("Info"));
        Assert.Equal(4, Inventario.energia);
    }
}
