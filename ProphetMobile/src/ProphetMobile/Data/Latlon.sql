-- Places database, read by the Horoscope and Compatibility screens and edited by the place editor.
-- Columns in the order the screens read them. TZHour is the signed hour of the zone, such as '+5'.
CREATE TABLE LatLon (STCOUNT TEXT, PLACE TEXT, LAT1 INTEGER, LAT2 INTEGER, LATNS TEXT,
  LONG1 INTEGER, LONG2 INTEGER, LONGEW TEXT, TZHour TEXT, TZMin INTEGER, TZName TEXT);
INSERT INTO LatLon VALUES
('KERALA', 'TRIVANDRUM', 8, 29, 'N', 76, 57, 'E', '+5', 30, 'IST'),
('KERALA', 'KOLLAM', 8, 53, 'N', 76, 36, 'E', '+5', 30, 'IST'),
('KERALA', 'PATHANAMTHITTA', 9, 16, 'N', 76, 47, 'E', '+5', 30, 'IST'),
('KERALA', 'ALAPPUZHA', 9, 30, 'N', 76, 20, 'E', '+5', 30, 'IST'),
('KERALA', 'KOTTAYAM', 9, 35, 'N', 76, 31, 'E', '+5', 30, 'IST'),
('KERALA', 'IDUKKI', 9, 51, 'N', 76, 58, 'E', '+5', 30, 'IST'),
('KERALA', 'ERNAKULAM', 9, 59, 'N', 76, 17, 'E', '+5', 30, 'IST'),
('KERALA', 'THRISSUR', 10, 31, 'N', 76, 13, 'E', '+5', 30, 'IST'),
('KERALA', 'PALAKKAD', 10, 47, 'N', 76, 39, 'E', '+5', 30, 'IST'),
('KERALA', 'MALAPPURAM', 11, 4, 'N', 76, 4, 'E', '+5', 30, 'IST'),
('KERALA', 'KOZHIKODE', 11, 15, 'N', 75, 47, 'E', '+5', 30, 'IST'),
('KERALA', 'WAYANAD', 11, 36, 'N', 76, 5, 'E', '+5', 30, 'IST'),
('KERALA', 'KANNUR', 11, 52, 'N', 75, 22, 'E', '+5', 30, 'IST'),
('KERALA', 'KASARAGOD', 12, 30, 'N', 75, 0, 'E', '+5', 30, 'IST'),
('TAMIL NADU', 'CHENNAI', 13, 5, 'N', 80, 17, 'E', '+5', 30, 'IST'),
('TAMIL NADU', 'MADURAI', 9, 56, 'N', 78, 7, 'E', '+5', 30, 'IST'),
('KARNATAKA', 'BANGALORE', 12, 58, 'N', 77, 35, 'E', '+5', 30, 'IST'),
('DELHI', 'NEW DELHI', 28, 37, 'N', 77, 13, 'E', '+5', 30, 'IST'),
('MAHARASHTRA', 'MUMBAI', 19, 4, 'N', 72, 53, 'E', '+5', 30, 'IST'),
('NEPAL', 'KATHMANDU', 27, 43, 'N', 85, 19, 'E', '+5', 45, 'NPT'),
('UAE', 'DUBAI', 25, 16, 'N', 55, 18, 'E', '+4', 0, 'GST'),
('UK', 'LONDON', 51, 30, 'N', 0, 7, 'W', '+0', 0, 'GMT'),
('USA', 'NEW YORK', 40, 43, 'N', 74, 0, 'W', '-5', 0, 'EST');
