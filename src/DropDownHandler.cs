using UnityEngine;
using UnityEngine.UI;

public class DropDownHandler : MonoBehaviour
{
    public GameObject ChoseLanguage;
    public string Language;
    public Dropdown dropdown;
    public int change;  // giá trị ở Dropdown

    /// <summary>
    /// Loads the saved language before the first-launch check, so the chooser opens over text that
    /// is already localised.
    /// </summary>
    void OnEnable()
    {
        setLanguage();
        // Only the presence of FirstTime matters; the stored 0 is never read, so the chooser shows
        // once per install.
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            PlayerPrefs.SetInt("FirstTime", 0);
            ChoseLanguage.SetActive(true);
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void setLanguage()
    {
        // On first run this stores English, so later reads always find a Language key.
        if (!PlayerPrefs.HasKey("Language"))
        {

            Language = "English";
            PlayerPrefs.SetString("Language", Language);


        }
        else
        {
            Language = PlayerPrefs.GetString("Language", "English");
        }
        // gán language ở giao diện
        if (Lean.LeanLocalization.Instance)
        {
            Lean.LeanLocalization.Instance.CurrentLanguage = Language;
        }


        // lấy DDValue
        change = PlayerPrefs.GetInt("DDValue", 0);
        // xét giá trị flag ở Dropdown
        dropdown.value = change;
    }

    // xét false ở bảng ChoseLanguage
    public void OffChoicePanel()
    {
        ChoseLanguage.SetActive(false);
    }
    // xét value cho số Language
    public void SetFlagLanguage(int index)
    {
        SetLanguageAccordingToFlag(index);

    }
    // dùng hàm ở OnValueChange của Bảng Dropdown
    public void FuctionDropdown(Dropdown value)
    {
        SetLanguageAccordingToFlag(value.value);

    }
    // hàm xét ngôn ngữ cho trò chơi
    private void SetLanguageAccordingToFlag(int value)
    {
        change = value;
        PlayerPrefs.SetInt("DDValue", change);
        if (change == 0) // flag anh
        {
            Lean.LeanLocalization.Instance.SetLanguage("English");
            Language = "English";
            PlayerPrefs.SetString("Language", Language);
        }

        else if (change == 1) // flag Trung quốc
        {

            Lean.LeanLocalization.Instance.SetLanguage("Chinese");
            Language = "Chinese";
            PlayerPrefs.SetString("Language", Language);
        }
        else if (change == 2) // flag Pháp
        {

            Lean.LeanLocalization.Instance.SetLanguage("French");
            Language = "French";
            PlayerPrefs.SetString("Language", Language);
        }
        else if (change == 3) //flag Nga
        {

            Lean.LeanLocalization.Instance.SetLanguage("Russian");
            Language = "Russian";
            PlayerPrefs.SetString("Language", Language);

        }
        else if (change == 4) // flag Đức
        {
            Lean.LeanLocalization.Instance.SetLanguage("German");
            Language = "German";
            PlayerPrefs.SetString("Language", Language);

        }
        else if (change == 5) // flag Hàn Quốc
        {
            Lean.LeanLocalization.Instance.SetLanguage("Korean");
            Language = "Korean";
            PlayerPrefs.SetString("Language", Language);
        }
        else if (change == 6) // flag Indo
        {

            Lean.LeanLocalization.Instance.SetLanguage("Indonesian");
            Language = "Indonesian";
            PlayerPrefs.SetString("Language", Language);

        }
        else if (change == 7) // flag nhật
        {

            Lean.LeanLocalization.Instance.SetLanguage("Japanese");
            Language = "Japanese";
            PlayerPrefs.SetString("Language", Language);

        }
        else if (change == 8) // flag hà lan
        {
            Lean.LeanLocalization.Instance.SetLanguage("Dutch");
            Language = "Dutch";
            PlayerPrefs.SetString("Language", Language);

        }
        else if (change == 9) // flag Ý
        {

            Lean.LeanLocalization.Instance.SetLanguage("Italian");
            Language = "Italian";
            PlayerPrefs.SetString("Language", Language);
        }
        else if (change == 10) // flag Thổ Nhĩ Kỳ
        {

            Lean.LeanLocalization.Instance.SetLanguage("Turkish");
            Language = "Turkish";
            PlayerPrefs.SetString("Language", Language);
        }
        else if (change == 11) // flag Tây Ban Nha
        {
            Lean.LeanLocalization.Instance.SetLanguage("Spanish");
            Language = "Spanish";
            PlayerPrefs.SetString("Language", Language);
        }

        // set lại DDValue
        dropdown.value = change;
    }
}
