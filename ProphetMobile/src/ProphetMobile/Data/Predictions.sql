-- Predictions database. Headings are written in every language; the prose is written once, in
-- English, and the other languages' prose columns are filled from it at the end.
-- The build turns this file into Data/Predictions.sdf with sqlite3.

CREATE TABLE PredRefHed (RWHAT TEXT PRIMARY KEY, RWhatMAL TEXT, RWhatHIN TEXT, RWhatTML TEXT, RWhatKAN TEXT, RWhatTLG TEXT, RWhatENG TEXT);
INSERT INTO PredRefHed VALUES
('PRDI0', 'അടിസ്ഥാന ഫലങ്ങൾ', 'मूल फलादेश', 'அடிப்படை பலன்கள்', 'ಮೂಲ ಫಲಗಳು', 'ప్రాథమిక ఫలితాలు', 'Basic predictions'),
('PRDI1', 'സൂര്യൻ', 'सूर्य', 'சூரியன்', 'ಸೂರ್ಯ', 'సూర్యుడు', 'Sun'),
('PRDI2', 'ബുധൻ', 'बुध', 'புதன்', 'ಬುಧ', 'బుధుడు', 'Mercury'),
('PRDI3', 'ചന്ദ്രൻ', 'चंद्र', 'சந்திரன்', 'ಚಂದ್ರ', 'చంద్రుడు', 'Moon'),
('PRDI4', 'ലഗ്നം', 'लग्न', 'லக்னம்', 'ಲಗ್ನ', 'లగ్నం', 'Lagna'),
('PRDI5', 'ശനി', 'शनि', 'சனி', 'ಶನಿ', 'శని', 'Saturn'),
('PRDI6', 'ചൊവ്വ', 'मंगल', 'செவ்வாய்', 'ಕುಜ', 'కుజుడు', 'Mars'),
('PRDI7', 'നെപ്ട്യൂൺ', 'नेपच्यून', 'நெப்டியூன்', 'ನೆಪ್ಚೂನ್', 'నెప్ట్యూన్', 'Neptune'),
('PRDI8', 'ശുക്രൻ', 'शुक्र', 'சுக்கிரன்', 'ಶುಕ್ರ', 'శుక్రుడు', 'Venus'),
('PRDI9', 'വ്യാഴം', 'गुरु', 'குரு', 'ಗುರು', 'గురువు', 'Jupiter');

-- Dasa lords in their order from Kethu, with the matters each rules.
CREATE TEMP TABLE LORD (No INTEGER, Name TEXT, Years INTEGER, Theme TEXT, Main TEXT);
INSERT INTO LORD VALUES
(0, 'Kethu', 7, 'detachment, pilgrimage and sudden change', 'Inner search grows, worldly ties loosen and unexpected turns test patience; spiritual practice gives relief.'),
(1, 'Venus', 20, 'comfort, marriage, vehicles and the arts', 'A long season of comfort, affection and gain through the arts, vehicles and ornaments; marriage and family joys are likely.'),
(2, 'Sun', 6, 'authority, the father and reputation', 'Status and the favour of those in power rise, though pride and strain with the father or superiors must be watched.'),
(3, 'Moon', 10, 'the mind, the mother and travel', 'The mind is active and sensitive; the mother, public dealings, travel and liquids bring both gain and change.'),
(4, 'Mars', 7, 'courage, land and brothers', 'Energy and courage bring gains in land and property, while quarrels, injuries and haste need care.'),
(5, 'Rahu', 18, 'ambition, foreign links and illusion', 'Ambition and dealings with strangers or foreign lands grow; gains come by unusual ways, with confusion if care is lacking.'),
(6, 'Jupiter', 16, 'wisdom, children and wealth', 'Learning, wealth, children and religious merit increase, and the counsel of elders and teachers proves fruitful.'),
(7, 'Saturn', 19, 'labour, delay and endurance', 'Steady labour brings lasting results; delays, burdens and the needs of the aged call for patience and discipline.'),
(8, 'Mercury', 17, 'learning, trade and friends', 'Study, trade, writing and friendships prosper, and skill in speech and accounts brings advancement.');
CREATE TABLE DhasaPhal20 (DA_AP TEXT PRIMARY KEY, PhalMAL TEXT, PhalHIN TEXT, PhalTML TEXT, PhalKAN TEXT, PhalTLG TEXT, PhalENG TEXT);
INSERT INTO DhasaPhal20 (DA_AP, PhalENG)
SELECT No || '__0', 'The dasa of ' || Name || ' (' || Years || ' years): ' || Main FROM LORD;
INSERT INTO DhasaPhal20 (DA_AP, PhalENG)
SELECT d.No || '_' || a.No, 'The bhukti of ' || a.Name || ' in the dasa of ' || d.Name || ': matters of ' || d.Theme || ' are coloured by ' || a.Theme || '.'
FROM LORD d, LORD a;

-- Signs, with the nature of each when it rises as the lagna.
CREATE TEMP TABLE SIGN (No INTEGER, Name TEXT, Nature TEXT);
INSERT INTO SIGN VALUES
(1, 'Aries', 'active, bold and quick to lead, eager to begin new things though sometimes impatient'),
(2, 'Taurus', 'steady, patient and fond of comfort, beauty and good food, slow to anger and loyal'),
(3, 'Gemini', 'clever, talkative and curious, skilled in learning, writing and trade'),
(4, 'Cancer', 'caring, sensitive and attached to home and mother, with a changeable mind'),
(5, 'Leo', 'proud, generous and dignified, a natural leader who seeks honour'),
(6, 'Virgo', 'modest, careful and analytical, good at service, accounts and detail'),
(7, 'Libra', 'fair, courteous and artistic, seeking balance and partnership'),
(8, 'Scorpio', 'intense, secretive and determined, with strong feelings and endurance'),
(9, 'Sagittarius', 'righteous, learned and fond of travel, faith and teaching'),
(10, 'Capricorn', 'practical, hard working and ambitious, rising slowly but surely'),
(11, 'Aquarius', 'thoughtful, humane and independent, given to service of the many'),
(12, 'Pisces', 'gentle, devoted and imaginative, kind to all and drawn to spiritual life');

-- Houses counted from the lagna and what each signifies.
CREATE TEMP TABLE HOUSE (No INTEGER, Ordinal TEXT, Matters TEXT);
INSERT INTO HOUSE VALUES
(1, 'first', 'the body, health and character'),
(2, 'second', 'wealth, speech, family and food'),
(3, 'third', 'courage, younger siblings and short journeys'),
(4, 'fourth', 'the mother, home, vehicles and happiness'),
(5, 'fifth', 'children, intelligence and past merit'),
(6, 'sixth', 'enemies, debts, disease and service'),
(7, 'seventh', 'marriage, partners and trade'),
(8, 'eighth', 'longevity, hidden matters and inheritance'),
(9, 'ninth', 'fortune, the father, dharma and long journeys'),
(10, 'tenth', 'career, status and deeds'),
(11, 'eleventh', 'gains, elder siblings and wishes fulfilled'),
(12, 'twelfth', 'expenses, loss, foreign lands and liberation');

-- The planets read on the basic predictions page, by their ThePlanet row, and their nature.
CREATE TEMP TABLE PLANET (No INTEGER, Name TEXT, Nature TEXT);
INSERT INTO PLANET VALUES
(1, 'The Sun', 'gives authority and self-confidence but, being hot by nature, can strain'),
(2, 'The Moon', 'brings feeling, changeability and public contact to'),
(3, 'Mars', 'brings energy, courage and conflict to'),
(4, 'Mercury', 'brings intelligence, skill and adaptability to'),
(5, 'Jupiter', 'protects and enlarges'),
(6, 'Venus', 'brings pleasure, beauty and harmony to'),
(7, 'Saturn', 'brings delay, discipline and lasting but slow results to'),
(12, 'Neptune', 'brings dreams, sensitivity and some confusion to');
-- The divisions read for the Sun besides the rasi.
CREATE TEMP TABLE DIVISION (No INTEGER, Name TEXT, Matters TEXT);
INSERT INTO DIVISION VALUES
(0, 'rasi', ''),
(2, 'drekkana', 'siblings and courage'),
(3, 'saptamsa', 'children and progeny'),
(4, 'navamsa', 'the spouse and inner strength');

CREATE TABLE RasiPhalM (Pl_Di_Bh TEXT PRIMARY KEY, DetlMAL TEXT, DetlHIN TEXT, DetlTML TEXT, DetlKAN TEXT, DetlTLG TEXT, DetlENG TEXT);
INSERT INTO RasiPhalM (Pl_Di_Bh, DetlENG)
SELECT p.No || '_0_' || h.No, p.Name || ' in the ' || h.Ordinal || ' house ' || p.Nature || ' ' || h.Matters || '.'
FROM PLANET p, HOUSE h;
INSERT INTO RasiPhalM (Pl_Di_Bh, DetlENG)
SELECT '1_' || d.No || '_' || h.No, 'In the ' || d.Name || ', which shows ' || d.Matters || ', the Sun in the ' || h.Ordinal || ' place joins those matters with ' || h.Matters || '.'
FROM DIVISION d, HOUSE h WHERE d.No > 0;
INSERT INTO RasiPhalM (Pl_Di_Bh, DetlENG)
SELECT '0_0_' || No, 'With ' || Name || ' rising the native is ' || Nature || '.' FROM SIGN;

CREATE TABLE GenPhalM (KeyID TEXT PRIMARY KEY, PhalMAL TEXT, PhalENG TEXT);
INSERT INTO GenPhalM (KeyID, PhalENG) VALUES
('PanPrd', 'Predictions from the birth star, thithi, karanam, yoga and weekday'),
('Nak1', 'Ashwini: quick, handsome and skilful, fond of ornaments and liked by all.'),
('Nak2', 'Bharani: truthful and firm in resolve, healthy, and able to bear hardship.'),
('Nak3', 'Krittika: bright and ambitious, of strong appetite, and famous for sharp speech.'),
('Nak4', 'Rohini: attractive, steady and sweet of speech, fond of comfort and the arts.'),
('Nak5', 'Mrigashira: curious and gentle, fond of travel and learning, sometimes restless.'),
('Nak6', 'Ardra: sharp of mind and inclined to argue, hard working and given to change.'),
('Nak7', 'Punarvasu: patient, content and generous, recovering well from every setback.'),
('Nak8', 'Pushya: learned, calm and dutiful, respected and blessed with prosperity.'),
('Nak9', 'Ashlesha: clever and secretive, skilled in strategy, guarded with others.'),
('Nak10', 'Magha: proud of lineage, devoted to elders, wealthy and fond of honour.'),
('Nak11', 'Purva Phalguni: pleasant and generous, fond of pleasure, art and company.'),
('Nak12', 'Uttara Phalguni: kind, steady and helpful, successful through patrons and friends.'),
('Nak13', 'Hasta: skilful with the hands, witty and industrious, earning by craft or trade.'),
('Nak14', 'Chitra: elegant and creative, fond of beauty, with a taste for fine things.'),
('Nak15', 'Swati: independent and courteous, good in trade, fond of freedom and travel.'),
('Nak16', 'Vishakha: ambitious and determined, reaching goals late but surely.'),
('Nak17', 'Anuradha: friendly and devoted, successful abroad and in groups.'),
('Nak18', 'Jyeshtha: capable and protective, holding responsibility, quick to anger.'),
('Nak19', 'Mula: searching and outspoken, drawn to the roots of things and to philosophy.'),
('Nak20', 'Purva Ashadha: proud and persuasive, faithful in friendship, rarely defeated.'),
('Nak21', 'Uttara Ashadha: righteous and grateful, steady in effort and lasting in success.'),
('Nak22', 'Shravana: learned and a good listener, respected, fond of pilgrimage.'),
('Nak23', 'Dhanishta: wealthy and musical, generous and bold.'),
('Nak24', 'Shatabhisha: truthful and independent, a healer and thinker, somewhat solitary.'),
('Nak25', 'Purva Bhadrapada: earnest and idealistic, clever with money, intense at times.'),
('Nak26', 'Uttara Bhadrapada: wise, restrained and charitable, a good speaker.'),
('Nak27', 'Revati: gentle, clean and kind, fond of travel and protective of the weak.'),
('Kar1', 'Bava: born in Bava karanam, the native is honoured, firm in resolve and fond of good deeds.'),
('Kar2', 'Balava: born in Balava karanam, the native is devout, learned and respected by kin.'),
('Kar3', 'Kaulava: born in Kaulava karanam, the native is friendly, affectionate and proud.'),
('Kar4', 'Taitila: born in Taitila karanam, the native is fortunate, sociable and owns a fine home.'),
('Kar5', 'Garaja: born in Garaja karanam, the native works the land, earns steadily and is thrifty.'),
('Kar6', 'Vanija: born in Vanija karanam, the native is good in trade and clever in dealings.'),
('Kar7', 'Vishti: born in Vishti karanam, the native is energetic but faces obstacles and disputes.'),
('Kar8', 'Shakuni: born in Shakuni karanam, the native is shrewd, a good adviser and skilled in remedies.'),
('Kar9', 'Chatushpada: born in Chatushpada karanam, the native is devoted and fond of cattle and land.'),
('Kar10', 'Naga: born in Naga karanam, the native is strong willed, enduring and sometimes harsh.'),
('Kar11', 'Kimstughna: born in Kimstughna karanam, the native does good to others and gains merit.'),
('Yog1', 'Vishkambha: wins over opponents and gains property.'),
('Yog2', 'Priti: loved by others and fond of pleasant company.'),
('Yog3', 'Ayushman: long lived and healthy.'),
('Yog4', 'Saubhagya: fortunate and comfortable in life.'),
('Yog5', 'Shobhana: handsome, radiant and fond of enjoyment.'),
('Yog6', 'Atiganda: meets obstacles early and must guard against accidents.'),
('Yog7', 'Sukarma: virtuous and generous in deeds.'),
('Yog8', 'Dhriti: steady, patient and persevering.'),
('Yog9', 'Shula: quick to quarrel and prone to pains; needs restraint.'),
('Yog10', 'Ganda: faces difficulties that are overcome with effort.'),
('Yog11', 'Vriddhi: grows in wealth and wisdom.'),
('Yog12', 'Dhruva: steady of mind and constant in purpose.'),
('Yog13', 'Vyaghata: harsh at times and prone to sudden troubles.'),
('Yog14', 'Harshana: cheerful and intelligent.'),
('Yog15', 'Vajra: strong and wealthy but firm and unbending.'),
('Yog16', 'Siddhi: accomplished and successful in undertakings.'),
('Yog17', 'Vyatipata: meets sudden reversals; prudence protects.'),
('Yog18', 'Variyana: fond of comfort and pleasures.'),
('Yog19', 'Parigha: meets hindrances but rises through effort.'),
('Yog20', 'Shiva: calm, learned and respected.'),
('Yog21', 'Siddha: skilled, just and successful.'),
('Yog22', 'Sadhya: well mannered and accomplishes goals.'),
('Yog23', 'Shubha: auspicious, healthy and prosperous.'),
('Yog24', 'Shukla: pure, truthful and clear minded.'),
('Yog25', 'Brahma: learned, wise and trustworthy.'),
('Yog26', 'Indra: powerful and honoured, a leader.'),
('Yog27', 'Vaidhriti: restless and changeable; care in decisions is needed.'),
('Day1', 'Born on a Sunday: proud, bold and drawn to leadership.'),
('Day2', 'Born on a Monday: gentle, sweet of speech and of a changing mind.'),
('Day3', 'Born on a Tuesday: energetic, brave and quick to act.'),
('Day4', 'Born on a Wednesday: intelligent, pleasant and good in learning and trade.'),
('Day5', 'Born on a Thursday: wise, respected and fond of religion.'),
('Day6', 'Born on a Friday: charming, fond of beauty and the arts.'),
('Day7', 'Born on a Saturday: patient, hard working and serious.');
-- Thithis from the new Moon, the same fifteen in each half of the month.
CREATE TEMP TABLE THITHI (No INTEGER, Name TEXT, Trait TEXT);
INSERT INTO THITHI VALUES
(1, 'Prathama', 'makes a beginning easily and is full of enterprise'),
(2, 'Dwitiya', 'is truthful and steady in friendship'),
(3, 'Tritiya', 'is brave and successful'),
(4, 'Chaturthi', 'meets obstacles but overcomes them by cleverness'),
(5, 'Panchami', 'is learned and fortunate with children'),
(6, 'Shashti', 'is courageous and able to defeat opponents'),
(7, 'Saptami', 'is content and blessed with good health'),
(8, 'Ashtami', 'is strong willed but meets trials'),
(9, 'Navami', 'is bold and fond of adventure'),
(10, 'Dashami', 'is righteous and wins fame'),
(11, 'Ekadashi', 'is devout and fond of fasting and prayer'),
(12, 'Dwadashi', 'is generous and fond of charity'),
(13, 'Trayodashi', 'is successful and fond of pleasures'),
(14, 'Chaturdashi', 'is fierce and determined'),
(15, 'Pournami', 'is bright, prosperous and full of feeling'),
(30, 'Amavasya', 'is serious, thoughtful and drawn to the ancestors');
WITH RECURSIVE T(No) AS (SELECT 1 UNION ALL SELECT No + 1 FROM T WHERE No < 30)
INSERT INTO GenPhalM (KeyID, PhalENG)
SELECT 'TiTi' || T.No, 'Born in ' || CASE WHEN T.No <= 15 THEN 'the bright half' ELSE 'the dark half' END || ' on ' || th.Name || ', the native ' || th.Trait || '.'
FROM T JOIN THITHI th ON th.No = CASE WHEN T.No IN (15, 30) THEN T.No ELSE (T.No - 1) % 15 + 1 END;
-- Each pada of a star falls in the navamsa counted on from Medam: pada p of star n in sign (4(n-1)+p-1) mod 12 + 1.
WITH RECURSIVE N(No) AS (SELECT 1 UNION ALL SELECT No + 1 FROM N WHERE No < 27),
P(No) AS (SELECT 1 UNION ALL SELECT No + 1 FROM P WHERE No < 4)
INSERT INTO GenPhalM (KeyID, PhalENG)
SELECT 'Nak' || N.No || ',' || P.No, 'Pada ' || P.No || ', in the navamsa of ' || s.Name || ': the native is also ' || s.Nature || '.'
FROM N, P JOIN SIGN s ON s.No = (4 * (N.No - 1) + P.No - 1) % 12 + 1;
INSERT INTO GenPhalM (KeyID, PhalENG)
SELECT 'Leg' || No, 'With ' || Name || ' lagna the native is ' || Nature || '.' FROM SIGN;

-- Every other language's prose reads the English text.
UPDATE DhasaPhal20 SET PhalMAL = PhalENG, PhalHIN = PhalENG, PhalTML = PhalENG, PhalKAN = PhalENG, PhalTLG = PhalENG;
UPDATE RasiPhalM SET DetlMAL = DetlENG, DetlHIN = DetlENG, DetlTML = DetlENG, DetlKAN = DetlENG, DetlTLG = DetlENG;
UPDATE GenPhalM SET PhalMAL = PhalENG;
