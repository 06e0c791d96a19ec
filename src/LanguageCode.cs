/*
 * The languages the game knows. The files name them in several spellings; spellings of one
 * language share one value. Members are declared in value order, so each value prints as its
 * first (two-letter) name.
 */
public enum LanguageCode
{
	EN = 0,
	English = 0,
	DE = 1,
	// German (Deutsch): TutorialPopUp names DUTCH with ITALIAN, SPANISH and FRENCH where other files name DE.
	DUTCH = 1,
	FR = 2,
	French = 2,
	FRENCH = 2,
	ES = 3,
	SPANISH = 3,
	IT = 4,
	ITALIAN = 4,
	PT = 5,
	JA = 6,
	JP = 6,
	Japanese = 6,
	JAPANESE = 6,
	KO = 7,
	KR = 7,
	Korean = 7,
	SC = 8,
	CN = 8,
	CH = 8,
	Chinese = 8,
	TC = 9,
	TW = 9
}
