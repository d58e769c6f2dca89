namespace REAL_Shuffle_Player.Properties
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null) == true))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("REAL_Shuffle_Player.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string _An_Intelligenter_Shuffle_Kein
        {
            get
            {
                return ResourceManager.GetString("_An_Intelligenter_Shuffle_Kein", resourceCulture);
            }
        }
        
        internal static string _An_Intelligenter_Shuffle_Kein0
        {
            get
            {
                return ResourceManager.GetString("_An_Intelligenter_Shuffle_Kein0", resourceCulture);
            }
        }
        
        internal static string _An_Shuffle_Spielt_die_Lieder_
        {
            get
            {
                return ResourceManager.GetString("_An_Shuffle_Spielt_die_Lieder_", resourceCulture);
            }
        }
        
        internal static string _Aus_Intelligenter_Shuffle_Kei
        {
            get
            {
                return ResourceManager.GetString("_Aus_Intelligenter_Shuffle_Kei", resourceCulture);
            }
        }
        
        internal static string _Aus_Shuffle_Spielt_die_Lieder
        {
            get
            {
                return ResourceManager.GetString("_Aus_Shuffle_Spielt_die_Lieder", resourceCulture);
            }
        }
        
        internal static string ä
        {
            get
            {
                return ResourceManager.GetString("ä", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap aboutdefault
        {
            get
            {
                object obj = ResourceManager.GetObject("aboutdefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aboutfacebook
        {
            get
            {
                object obj = ResourceManager.GetObject("aboutfacebook", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aboutsupport
        {
            get
            {
                object obj = ResourceManager.GetObject("aboutsupport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Abspielen
        {
            get
            {
                return ResourceManager.GetString("Abspielen", resourceCulture);
            }
        }
        
        internal static string Achtung_Wenn_Sie_nicht_speiche
        {
            get
            {
                return ResourceManager.GetString("Achtung_Wenn_Sie_nicht_speiche", resourceCulture);
            }
        }
        
        internal static string AktuellAbgespieltenTitelEntfernen
        {
            get
            {
                return ResourceManager.GetString("AktuellAbgespieltenTitelEntfernen", resourceCulture);
            }
        }
        
        internal static string AktuellAbgespieltenTitelVonDerFestplatteLöschen
        {
            get
            {
                return ResourceManager.GetString("AktuellAbgespieltenTitelVonDerFestplatteLöschen", resourceCulture);
            }
        }
        
        internal static string Aktuelle_Playlist
        {
            get
            {
                return ResourceManager.GetString("Aktuelle_Playlist", resourceCulture);
            }
        }
        
        internal static string Aktuellen_Titel_löschen
        {
            get
            {
                return ResourceManager.GetString("Aktuellen_Titel_löschen", resourceCulture);
            }
        }
        
        internal static string Alle_markierten_Lieder_werden_
        {
            get
            {
                return ResourceManager.GetString("Alle_markierten_Lieder_werden_", resourceCulture);
            }
        }
        
        internal static string AlleMarkiertenLiederWerdenAusDerPlaylistEntferntTippSieKönnenAuchDieENTFTasteBenutzen
        {
            get
            {
                return ResourceManager.GetString("AlleMarkiertenLiederWerdenAusDerPlaylistEntferntTippSieKönnenAuchDieENTFTasteBenut" +
                        "zen", resourceCulture);
            }
        }
        
        internal static string AlleMarkiertenLiederWerdenVonDerFestplatteGelöscht
        {
            get
            {
                return ResourceManager.GetString("AlleMarkiertenLiederWerdenVonDerFestplatteGelöscht", resourceCulture);
            }
        }
        
        internal static string AlsAbgespieltMarkieren
        {
            get
            {
                return ResourceManager.GetString("AlsAbgespieltMarkieren", resourceCulture);
            }
        }
        
        internal static string AlsUnabgespieltMarkieren
        {
            get
            {
                return ResourceManager.GetString("AlsUnabgespieltMarkieren", resourceCulture);
            }
        }
        
        internal static string AnAktuelleWiedergabeEinreihen
        {
            get
            {
                return ResourceManager.GetString("AnAktuelleWiedergabeEinreihen", resourceCulture);
            }
        }
        
        internal static string BeiEinemWechselDesAbspielmodusIstEinSpeichernDerWiedergabelisteNotwendig
        {
            get
            {
                return ResourceManager.GetString("BeiEinemWechselDesAbspielmodusIstEinSpeichernDerWiedergabelisteNotwendig", resourceCulture);
            }
        }
        
        internal static string BestätigenSieDenModuswechsel
        {
            get
            {
                return ResourceManager.GetString("BestätigenSieDenModuswechsel", resourceCulture);
            }
        }
        
        internal static string Bitte_geben_Sie_einen_gültigen
        {
            get
            {
                return ResourceManager.GetString("Bitte_geben_Sie_einen_gültigen", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap blackimage
        {
            get
            {
                object obj = ResourceManager.GetObject("blackimage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap blueimge
        {
            get
            {
                object obj = ResourceManager.GetObject("blueimge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Bug_melden
        {
            get
            {
                return ResourceManager.GetString("Bug_melden", resourceCulture);
            }
        }
        
        internal static string Das_dynamische_Ändern_des_Icon
        {
            get
            {
                return ResourceManager.GetString("Das_dynamische_Ändern_des_Icon", resourceCulture);
            }
        }
        
        internal static string Das_Programm_benötigt_Administ
        {
            get
            {
                return ResourceManager.GetString("Das_Programm_benötigt_Administ", resourceCulture);
            }
        }
        
        internal static string Das_Programm_hat_Ihre_Playlist
        {
            get
            {
                return ResourceManager.GetString("Das_Programm_hat_Ihre_Playlist", resourceCulture);
            }
        }
        
        internal static string Das_Programm_soll_dieses_mal_n
        {
            get
            {
                return ResourceManager.GetString("Das_Programm_soll_dieses_mal_n", resourceCulture);
            }
        }
        
        internal static string DasAktuellAbgespielteLiedKannNichtGelöschtWerden
        {
            get
            {
                return ResourceManager.GetString("DasAktuellAbgespielteLiedKannNichtGelöschtWerden", resourceCulture);
            }
        }
        
        internal static string Dateien
        {
            get
            {
                return ResourceManager.GetString("Dateien", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap de
        {
            get
            {
                object obj = ResourceManager.GetObject("de", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Deaktiviere_das_dynamische_Änd
        {
            get
            {
                return ResourceManager.GetString("Deaktiviere_das_dynamische_Änd", resourceCulture);
            }
        }
        
        internal static string Deaktiviere_das_dynamische_Änd0
        {
            get
            {
                return ResourceManager.GetString("Deaktiviere_das_dynamische_Änd0", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap delete
        {
            get
            {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Der_aktuell_abgesspielte_Titel
        {
            get
            {
                return ResourceManager.GetString("Der_aktuell_abgesspielte_Titel", resourceCulture);
            }
        }
        
        internal static string DerAktuellAbgespielteTitelWirdEntfernt
        {
            get
            {
                return ResourceManager.GetString("DerAktuellAbgespielteTitelWirdEntfernt", resourceCulture);
            }
        }
        
        internal static string DerAktuellAbgespielteTitelWirdVonDerFestplatteGelöscht
        {
            get
            {
                return ResourceManager.GetString("DerAktuellAbgespielteTitelWirdVonDerFestplatteGelöscht", resourceCulture);
            }
        }
        
        internal static string DerInhaltIhrerWiedergabelisteWirdEntfernt
        {
            get
            {
                return ResourceManager.GetString("DerInhaltIhrerWiedergabelisteWirdEntfernt", resourceCulture);
            }
        }
        
        internal static string Derzeit_ist_kein_Lied_ausgewäh
        {
            get
            {
                return ResourceManager.GetString("Derzeit_ist_kein_Lied_ausgewäh", resourceCulture);
            }
        }
        
        internal static string Die_komplette_Playlist_wird_ge
        {
            get
            {
                return ResourceManager.GetString("Die_komplette_Playlist_wird_ge", resourceCulture);
            }
        }
        
        internal static string DieDateiKonnteNichtGelöschtWerdenEventuellHatDasProgrammNichtDieErforderlichenBerechtigungenVersuchenSieDenPlayerAlsAdministratorZuStarten
        {
            get
            {
                return ResourceManager.GetString("DieDateiKonnteNichtGelöschtWerdenEventuellHatDasProgrammNichtDieErforderlichenB" +
                        "erechtigungenVersuchenSieDenPlayerAlsAdministratorZuStarten", resourceCulture);
            }
        }
        
        internal static string Diese_Funktion_ändert_das_Icon
        {
            get
            {
                return ResourceManager.GetString("Diese_Funktion_ändert_das_Icon", resourceCulture);
            }
        }
        
        internal static string Dieses_Programm_benötigt_minde
        {
            get
            {
                return ResourceManager.GetString("Dieses_Programm_benötigt_minde", resourceCulture);
            }
        }
        
        internal static string Dort_können_Sie_ihren_Bug_in_d
        {
            get
            {
                return ResourceManager.GetString("Dort_können_Sie_ihren_Bug_in_d", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap down_arrow
        {
            get
            {
                object obj = ResourceManager.GetObject("down_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EntferneAusPlaylist
        {
            get
            {
                return ResourceManager.GetString("EntferneAusPlaylist", resourceCulture);
            }
        }
        
        internal static string Entscheiden_Sie
        {
            get
            {
                return ResourceManager.GetString("Entscheiden_Sie", resourceCulture);
            }
        }
        
        internal static string Erlaube_Administrator_Rechte
        {
            get
            {
                return ResourceManager.GetString("Erlaube_Administrator_Rechte", resourceCulture);
            }
        }
        
        internal static string Erlaube_Administrator_Rechte_e
        {
            get
            {
                return ResourceManager.GetString("Erlaube_Administrator_Rechte_e", resourceCulture);
            }
        }
        
        internal static string Es_muss_mindestens_eine_Suche_
        {
            get
            {
                return ResourceManager.GetString("Es_muss_mindestens_eine_Suche_", resourceCulture);
            }
        }
        
        internal static string Es_muss_mindestens_eine_Visual
        {
            get
            {
                return ResourceManager.GetString("Es_muss_mindestens_eine_Visual", resourceCulture);
            }
        }
        
        internal static string Favoriten
        {
            get
            {
                return ResourceManager.GetString("Favoriten", resourceCulture);
            }
        }
        
        internal static string Fehler
        {
            get
            {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        internal static string FügeDateienHinzu
        {
            get
            {
                return ResourceManager.GetString("FügeDateienHinzu", resourceCulture);
            }
        }
        
        internal static string FügeOrdnerHinzu
        {
            get
            {
                return ResourceManager.GetString("FügeOrdnerHinzu", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap gb
        {
            get
            {
                object obj = ResourceManager.GetObject("gb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap greenimage
        {
            get
            {
                object obj = ResourceManager.GetObject("greenimage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Höhere_Rechte_erforderlich
        {
            get
            {
                return ResourceManager.GetString("Höhere_Rechte_erforderlich", resourceCulture);
            }
        }
        
        internal static string Ich_kann_nicht
        {
            get
            {
                return ResourceManager.GetString("Ich_kann_nicht", resourceCulture);
            }
        }
        
        internal static string Ich_möchte_eine_oder_mehrere_D
        {
            get
            {
                return ResourceManager.GetString("Ich_möchte_eine_oder_mehrere_D", resourceCulture);
            }
        }
        
        internal static string Ich_möchte_einen_oder_mehrere_
        {
            get
            {
                return ResourceManager.GetString("Ich_möchte_einen_oder_mehrere_", resourceCulture);
            }
        }
        
        internal static string Ihr_Track_wird_zur_aktuellen_P
        {
            get
            {
                return ResourceManager.GetString("Ihr_Track_wird_zur_aktuellen_P", resourceCulture);
            }
        }
        
        internal static string Ihr_Track_wird_zur_temporären_
        {
            get
            {
                return ResourceManager.GetString("Ihr_Track_wird_zur_temporären_", resourceCulture);
            }
        }
        
        internal static string IhreOrdnerPlaylistWirdEntfernt
        {
            get
            {
                return ResourceManager.GetString("IhreOrdnerPlaylistWirdEntfernt", resourceCulture);
            }
        }
        
        internal static string IhrePlaylistVonIhrerFestplatteEntfernt
        {
            get
            {
                return ResourceManager.GetString("IhrePlaylistVonIhrerFestplatteEntfernt", resourceCulture);
            }
        }
        
        internal static string Jetzt_Taste_drücken
        {
            get
            {
                return ResourceManager.GetString("Jetzt_Taste_drücken", resourceCulture);
            }
        }
        
        internal static string Lädt
        {
            get
            {
                return ResourceManager.GetString("Lädt", resourceCulture);
            }
        }
        
        internal static string Markierte_Lieder_entfernen
        {
            get
            {
                return ResourceManager.GetString("Markierte_Lieder_entfernen", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederAlsAbgespieltMarkieren
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederAlsAbgespieltMarkieren", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederAlsUnabgespieltMarkieren
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederAlsUnabgespieltMarkieren", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederAnAktuelleWiedergabeEinreihen
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederAnAktuelleWiedergabeEinreihen", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederAusDerPlaylistEntfernen
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederAusDerPlaylistEntfernen", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederAusPlaylistEntfernen
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederAusPlaylistEntfernen", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederVonDerFestplatteLöschen
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederVonDerFestplatteLöschen", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederVonDerFestplatteLöschen2
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederVonDerFestplatteLöschen2", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederZuFavoritenHinzufügen
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederZuFavoritenHinzufügen", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederZumAnfangVerschieben
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederZumAnfangVerschieben", resourceCulture);
            }
        }
        
        internal static string MarkierteLiederZumEndeVerschieben
        {
            get
            {
                return ResourceManager.GetString("MarkierteLiederZumEndeVerschieben", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap matrix
        {
            get
            {
                object obj = ResourceManager.GetObject("matrix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Meine_Playlist
        {
            get
            {
                return ResourceManager.GetString("Meine_Playlist", resourceCulture);
            }
        }
        
        internal static string Möchten_Sie_wirklich_Ihre_Ordn
        {
            get
            {
                return ResourceManager.GetString("Möchten_Sie_wirklich_Ihre_Ordn", resourceCulture);
            }
        }
        
        internal static string Neue_Playlist
        {
            get
            {
                return ResourceManager.GetString("Neue_Playlist", resourceCulture);
            }
        }
        
        internal static string NeueOrdnerPlaylist
        {
            get
            {
                return ResourceManager.GetString("NeueOrdnerPlaylist", resourceCulture);
            }
        }
        
        internal static string Nicht_notwendig_möglich_im_Ord
        {
            get
            {
                return ResourceManager.GetString("Nicht_notwendig_möglich_im_Ord", resourceCulture);
            }
        }
        
        internal static string Nur_der_Inhalt_der_Playlist_wi
        {
            get
            {
                return ResourceManager.GetString("Nur_der_Inhalt_der_Playlist_wi", resourceCulture);
            }
        }
        
        internal static string ö
        {
            get
            {
                return ResourceManager.GetString("ö", resourceCulture);
            }
        }
        
        internal static string Ordner
        {
            get
            {
                return ResourceManager.GetString("Ordner", resourceCulture);
            }
        }
        
        internal static string Ordner_Playlist
        {
            get
            {
                return ResourceManager.GetString("Ordner_Playlist", resourceCulture);
            }
        }
        
        internal static string OrdnerPlaylistEntfernen
        {
            get
            {
                return ResourceManager.GetString("OrdnerPlaylistEntfernen", resourceCulture);
            }
        }
        
        internal static string Pause
        {
            get
            {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        internal static string Playlist_löschen
        {
            get
            {
                return ResourceManager.GetString("Playlist_löschen", resourceCulture);
            }
        }
        
        internal static string Playlist_speichern
        {
            get
            {
                return ResourceManager.GetString("Playlist_speichern", resourceCulture);
            }
        }
        
        internal static string Programm_benötigt_Windows_7
        {
            get
            {
                return ResourceManager.GetString("Programm_benötigt_Windows_7", resourceCulture);
            }
        }
        
        internal static string REAL_Shuffle_Player_Wählen_Sie
        {
            get
            {
                return ResourceManager.GetString("REAL_Shuffle_Player_Wählen_Sie", resourceCulture);
            }
        }
        
        internal static string REAL_Shuffle_Player_Wählen_Sie0
        {
            get
            {
                return ResourceManager.GetString("REAL_Shuffle_Player_Wählen_Sie0", resourceCulture);
            }
        }
        
        internal static string REAL_Shuffle_Player_Wählen_Sie1
        {
            get
            {
                return ResourceManager.GetString("REAL_Shuffle_Player_Wählen_Sie1", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap redimage
        {
            get
            {
                object obj = ResourceManager.GetObject("redimage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap remove2
        {
            get
            {
                object obj = ResourceManager.GetObject("remove2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string res
        {
            get
            {
                return ResourceManager.GetString("res", resourceCulture);
            }
        }
        
        internal static string res0
        {
            get
            {
                return ResourceManager.GetString("res0", resourceCulture);
            }
        }
        
        internal static string res1
        {
            get
            {
                return ResourceManager.GetString("res1", resourceCulture);
            }
        }
        
        internal static string res2
        {
            get
            {
                return ResourceManager.GetString("res2", resourceCulture);
            }
        }
        
        internal static string res3
        {
            get
            {
                return ResourceManager.GetString("res3", resourceCulture);
            }
        }
        
        internal static string res4
        {
            get
            {
                return ResourceManager.GetString("res4", resourceCulture);
            }
        }
        
        internal static string Schließen_Sie_zunächst_die_akt
        {
            get
            {
                return ResourceManager.GetString("Schließen_Sie_zunächst_die_akt", resourceCulture);
            }
        }
        
        internal static string Sie_können_auch_über_die_Faceb
        {
            get
            {
                return ResourceManager.GetString("Sie_können_auch_über_die_Faceb", resourceCulture);
            }
        }
        
        internal static string Sie_können_diese_Funktion_nur_
        {
            get
            {
                return ResourceManager.GetString("Sie_können_diese_Funktion_nur_", resourceCulture);
            }
        }
        
        internal static string Sie_werden_nun_auf_die_Firmenp
        {
            get
            {
                return ResourceManager.GetString("Sie_werden_nun_auf_die_Firmenp", resourceCulture);
            }
        }
        
        internal static string Sind_sie_damit_einverstanden
        {
            get
            {
                return ResourceManager.GetString("Sind_sie_damit_einverstanden", resourceCulture);
            }
        }
        
        internal static string Sind_Sie_sicher
        {
            get
            {
                return ResourceManager.GetString("Sind_Sie_sicher", resourceCulture);
            }
        }
        
        internal static string Temporäre_Playlist
        {
            get
            {
                return ResourceManager.GetString("Temporäre_Playlist", resourceCulture);
            }
        }
        
        internal static string ü
        {
            get
            {
                return ResourceManager.GetString("ü", resourceCulture);
            }
        }
        
        internal static string Unbekannt
        {
            get
            {
                return ResourceManager.GetString("Unbekannt", resourceCulture);
            }
        }
        
        internal static string Ungülitge_Eingabe_Sie_können_l
        {
            get
            {
                return ResourceManager.GetString("Ungülitge_Eingabe_Sie_können_l", resourceCulture);
            }
        }
        
        internal static string Ungültige_Eingabe_Ihre_Eingabe
        {
            get
            {
                return ResourceManager.GetString("Ungültige_Eingabe_Ihre_Eingabe", resourceCulture);
            }
        }
        
        internal static string Ungültiger_Name
        {
            get
            {
                return ResourceManager.GetString("Ungültiger_Name", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap up_arrow
        {
            get
            {
                object obj = ResourceManager.GetObject("up_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Verstecke_Album
        {
            get
            {
                return ResourceManager.GetString("Verstecke_Album", resourceCulture);
            }
        }
        
        internal static string Verstecke_Bitrate
        {
            get
            {
                return ResourceManager.GetString("Verstecke_Bitrate", resourceCulture);
            }
        }
        
        internal static string Verstecke_Pfad
        {
            get
            {
                return ResourceManager.GetString("Verstecke_Pfad", resourceCulture);
            }
        }
        
        internal static string Verwende_einen_Ordner_als_Play
        {
            get
            {
                return ResourceManager.GetString("Verwende_einen_Ordner_als_Play", resourceCulture);
            }
        }
        
        internal static string VonDerFestplatteLöschen
        {
            get
            {
                return ResourceManager.GetString("VonDerFestplatteLöschen", resourceCulture);
            }
        }
        
        internal static string Was_möchten_Sie_hinzufügen
        {
            get
            {
                return ResourceManager.GetString("Was_möchten_Sie_hinzufügen", resourceCulture);
            }
        }
        
        internal static string Wiedergabeliste_löschen
        {
            get
            {
                return ResourceManager.GetString("Wiedergabeliste_löschen", resourceCulture);
            }
        }
        
        internal static string WiedergabelisteLeeren
        {
            get
            {
                return ResourceManager.GetString("WiedergabelisteLeeren", resourceCulture);
            }
        }
        
        internal static string WiedergabelisteVonDerFestplatteLöschen
        {
            get
            {
                return ResourceManager.GetString("WiedergabelisteVonDerFestplatteLöschen", resourceCulture);
            }
        }
        
        internal static string Wohin_soll_das_Lied_hinzugefüg
        {
            get
            {
                return ResourceManager.GetString("Wohin_soll_das_Lied_hinzugefüg", resourceCulture);
            }
        }
        
        internal static string Wohin_soll_Ihr_Track_hinzugefü
        {
            get
            {
                return ResourceManager.GetString("Wohin_soll_Ihr_Track_hinzugefü", resourceCulture);
            }
        }
        
        internal static string WohinSollenDieLiederHinzugefügtWerden
        {
            get
            {
                return ResourceManager.GetString("WohinSollenDieLiederHinzugefügtWerden", resourceCulture);
            }
        }
        
        internal static string WohinSollIhrLiedHinzugefügtWerden
        {
            get
            {
                return ResourceManager.GetString("WohinSollIhrLiedHinzugefügtWerden", resourceCulture);
            }
        }
        
        internal static string Wollen_Sie_die_Änderungen_an_d
        {
            get
            {
                return ResourceManager.GetString("Wollen_Sie_die_Änderungen_an_d", resourceCulture);
            }
        }
        
        internal static string WollenSieDieÄnderungenAnIhrerWiedergabelisteSpeichern
        {
            get
            {
                return ResourceManager.GetString("WollenSieDieÄnderungenAnIhrerWiedergabelisteSpeichern", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap yellowimage
        {
            get
            {
                object obj = ResourceManager.GetObject("yellowimage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Zu_Favoriten_oder_Playlisten_h
        {
            get
            {
                return ResourceManager.GetString("Zu_Favoriten_oder_Playlisten_h", resourceCulture);
            }
        }
        
        internal static string ZuFavoritenHinzufügen
        {
            get
            {
                return ResourceManager.GetString("ZuFavoritenHinzufügen", resourceCulture);
            }
        }
        
        internal static string ZumAnfangVerschieben
        {
            get
            {
                return ResourceManager.GetString("ZumAnfangVerschieben", resourceCulture);
            }
        }
        
        internal static string ZumEndeVerschieben
        {
            get
            {
                return ResourceManager.GetString("ZumEndeVerschieben", resourceCulture);
            }
        }
    }
}
