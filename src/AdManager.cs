using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads; Instance exists without a scene object.
/// </summary>
public class AdManager {
    public static readonly AdManager Instance = new AdManager();

    public void ShowBannerP() {
        Advertisement.Banner.Show("banner");
    }
}
