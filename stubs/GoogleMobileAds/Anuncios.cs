// Stand-in for the mobile ads SDK (GoogleMobileAds.Api), which can't be had here: no network and no
// ids checked. An ad is loaded as soon as it is asked for; Show prints that it was shown, unloads
// it and raises the events of a viewer who watched it to the end (or, for a video whose
// assistidoAteOFim is false, of one who closed it before the reward). exibidos keeps what was
// shown, for the host's screen.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static readonly List<string> exibidos = new List<string>();

        public static void Initialize(string appId) { }

        internal static void Exibir(string anuncio)
        {
            exibidos.Add(anuncio);
            Console.WriteLine("Anúncio exibido: " + anuncio);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        bool carregado;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => carregado = true;
        public bool IsLoaded() => carregado;

        public void Show()
        {
            if (!carregado) return;
            carregado = false;
            MobileAds.Exibir("intersticial");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            carregado = false;
            OnAdClosed = null;
        }
    }

    public class RewardBasedVideoAd
    {
        bool carregado;

        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public bool assistidoAteOFim = true;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) => carregado = true;
        public bool IsLoaded() => carregado;

        public void Show()
        {
            if (!carregado) return;
            carregado = false;
            MobileAds.Exibir("vídeo");
            if (assistidoAteOFim) OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
