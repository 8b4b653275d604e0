/*
 * Fills the Unity UI dropdown on this object with a fixed list of country names when the component
 * starts, then selects the first option. Options appear in the list's order, so a selected index
 * points back into the list only while no other options come before the countries. Nothing in this
 * class reads the selection; the dropdown keeps it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GlobalsTF;
using DG.Tweening;

public class Nationality : MonoBehaviour
{
    public Dropdown dropdown;
    /// <summary>
    /// Option order follows this list as written, so a country's dropdown index equals its position
    /// here when the dropdown starts empty. Inserting or reordering names shifts every later index:
    /// putting a name before Albania moves Albania from 1 to 2.
    /// </summary>
    List<string> nationalities = new List<string> { "Afghanistan", "Albania", "Algeria", "American samoa", "Andorra", "Angola", "Anguilla", "Antarctica", "Antigua", "Argentina", "Armenia", "Aruba", "Ascension", "Australia", "Austria", "Azerbaijan", "Bahamas", "Bahrain", "Bangladesh", "Barbados", "Barbuda", "Belarus", "Belgium", "Belize", "Benin", "Bermuda", "Bhutan", "Bolivia", "Bosnia & Herzegovina", "Botswana", "Brazil", "British Virgin Island", "Bulgaria", "Burkina Faso", "Burundi", "Cambodia", "Cameroon", "Canada", "Cape Verde Islands", "Cayman Island", "Central African Republic", "Chad", "Chatham Island", "Chile", "China", "Cocos-Keeling Islands", "Colombia", "Comoros", "Congo", "Congo, Dem. Rep. ", "Cook Islands", "Costa Rica", "Ivory Coast", "Croatia", "Cuba", "Curaçao", "Cyprus", "Czech Republic", "Denmark", "Diego Garcia", "Djibouti", "Dominica", "Dominican Republic", "East Timor", "Easter Island", "Ecuador", "Egypt", "El Salvador", "Equatorial Guinea", "Eritrea", "Estonia", "Ethiopia", "Falkland Islands (Malvinas)", "Faroe Islands", "Fiji Islands", "Finland", "France", "French Antilles", "French Guiana", "French Polynesia", "Gabonese Republic", "Gambia", "Georgia", "Germany", "Ghana", "Gibraltar", "Greece", "Greenland", "Grenada", "Guadeloupe", "Guam", "Guatemala", "Guinea-Bissau", "Guinea", "Guyana", "Haiti", "Honduras", "Hong Kong", "Hungary", "Iceland", "India", "Indonesia", "Iran", "Iraq", "Ireland", "Israel", "Italy", "Jamaica", "Japan", "Kazakhstan", "Kenya", "Kiribati", "Kosovo", "Kuwait", "Kyrgyz Republic", "Laos", "Latvia", "Lebanon", "Lesotho", "Liberia", "Libya", "Liechtenstein", "Lithuania", "Luxembourg", "Macao", "Macedonia", "Madagascar", "Malawi", "Malaysia", "Maldives", "Mali Republic", "Malta", "Marshall Islands", "Martinique", "Mauritania", "Mauritius", "Mayotte Island", "Mexico", "Micronesia, (Federal States of)", "Midway Island", "Moldova", "Monaco", "Mongolia", "Montenegro", "Montserrat", "Morocco", "Mozambique", "Myanmar", "Namibia", "Nauru", "Nepal", "Netherlands", "Netherlands Antilles", "Nevis", "New Caledonia", "New Zealand", "Nicaragua", "Niger", "Nigeria", "Niue", "Norfolk Island", "Northern Marianas Islands", "Norway", "Oman", "Pakistan", "Palau", "Palestinian Settlements", "Panama", "Papua New Guinea", "Paraguay", "Peru", "Philippines", "Poland", "Portugal", "Puerto Rico", "Qatar", "Réunion Island", "Romania", "Rwandese Republic", "St. Helena", "St Kitts/Nevis", "St Lucia", "St. Pierre & Miquelon", "St Vincent Grenadines", "Samoa", "San Marino", "São Tomé and Principe", "Saudi Arabia", "Senegal", "Serbia", "Seychelles Republic", "Sierra Leone", "Singapore", "Slovak Republic", "Slovenia", "Solomon Islands", "Somali Democratic Republic", "South Africa", "South Korea", "Spain", "Sri Lanka", "Sudan", "Suriname", "Swaziland", "Sweden", "Switzerland", "Syria", "Taiwan", "Tajikistan", "Tanzania", "Thailand", "Togolese Republic", "Tokelau", "Tonga Islands", "Trinidad & Tobago", "Tunisia", "Turkey", "Turkmenistan", "Turks and Caicos Islands", "Tuvalu", "Uganda", "Ukraine", "United Arab Emirates", "United Kingdom", "United States of America", "US Virgin Islands", "Uruguay", "Uzbekistan", "Vanuatu", "Vatican City", "Venezuela", "Vietnam", "Wake Island", "Wallis and Futuna Islands", "Yemen", "Zambia", "Zanzibar", "Zimbabwe" };

    // Start is called before the first frame update
    void Start()
    {
        // This replaces whatever the public field held from the inspector, so the script must sit
        // on the object that carries the Dropdown, or the next line fails on a null reference.
        dropdown = GetComponent<Dropdown>();

        // AddOptions appends after any options already on the dropdown, so placeholder options set
        // up beforehand stay in front of the countries.
        dropdown.AddOptions(nationalities);
        // Index 0 is the first option overall, which is Afghanistan only when the dropdown had no
        // options before.
        dropdown.value = 0;
    }

}
