/*
 * Per-fighter state: health and stamina on a 0 to 1 scale, appearance strings that default to
 * empty, and a nested Boxer record. Program's render command fills the strings by field name.
 */
using Jalrinor.Excel.Json;

public class BoxerInfo
{
    public enum BoxerEvent { ClinchReady, ClinchUnready, HealthLow, HealthNormal, StaminaLow, StaminaNormal }

    // 体力与耐力，满为1
    public float health = 1f;
    public float stamina = 1f;

    // 外观
    public string FacePath = "";
    public string FaceTexture = "";
    public string BodyTexture = "";
    public string TrunkTexture = "";
    public string ShoesTexture = "";
    public string GlovesTexture = "";
    public string TattoBackTexture = "";
    public string TattoFrontTexture = "";
    public string TattoShoulderTexture = "";
    public string HairPath = "";
    public string MoustachePath = "";
    public string BeardPath = "";
    public string HairColor = "";
    public Boxer boxer = new Boxer();
}
