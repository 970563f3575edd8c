-- Rows of the soil database: norm soils with their states, characteristics and properties, one
-- special soil and one user soil per language table. Units are SI: unit weights in N/m3, moduli,
-- capacities and cohesion in Pa, moisture in %, angles in degrees. Texts of consolidation groups,
-- moisture types and soil groups are those of the resources (Strings.Combo_DB_*, Norm/Resource).
INSERT INTO Version (Date) VALUES ('2024-03-01');
INSERT INTO SoilState (StateID, SoilState, IDMin, IDMax, ILMin, ILMax) VALUES
  (1, 'hard', 0, 0, -1.0, 0.0), (2, 'stiff', 0, 0, 0.0, 0.25), (3, 'firm', 0, 0, 0.25, 0.5), (4, 'soft', 0, 0, 0.5, 1.0),
  (5, 'very dense', 0.8, 1.0, 0, 0), (6, 'dense', 0.67, 0.8, 0, 0), (7, 'medium dense', 0.33, 0.67, 0, 0), (8, 'loose', 0.0, 0.33, 0, 0);
INSERT INTO MoistureType (MoistureID, MoistureType) VALUES (1, 'Slightly moist'), (2, 'Moist'), (3, 'Wet');
INSERT INTO CohesiveProperty (TypeID, ConsolidationType, ConsolidationIndex, Poisson, ShearAngleCurveCoefA, ShearAngleCurveCoefB) VALUES
  (1, 'A', 0.9, 0.25, -14, 22), (2, 'B', 0.75, 0.29, -14, 20), (3, 'C', 0.6, 0.32, -12, 17), (4, 'D', 0.6, 0.37, -10, 14);
INSERT INTO CohesiveSoil (SoilID, Type, SoilSymbol, SoilSolidDensity, PileEndCapacity_L_0, PileEndCapacity000, PileEndCapacity050, PileEndCapacity075,
  PileSurfCapacity_L_0, PileSurfCapacity000, PileSurfCapacity050, PileSurfCapacity075, FrictionCoefA, FrictionCoefB, FfiltrationCoef) VALUES
  (1, 'Clay', 'I', 27500, 5000000, 4100000, 2200000, 1300000, 80000, 70000, 35000, 20000, -0.2, 0.35, 0.00000001),
  (2, 'Sandy clay', 'Gp', 27000, 5500000, 4400000, 2300000, 1400000, 85000, 75000, 38000, 22000, -0.2, 0.4, 0.0000001),
  (3, 'Silt', 'Pi', 26700, 4000000, 3300000, 1800000, 1100000, 60000, 50000, 25000, 15000, -0.15, 0.3, 0.000001);
INSERT INTO UserCohesiveSoil (RowID, CohSoilID, Name, IL, TypeID, ConsolidationType, Active, CriticalDepth, ColourR, ColourG, ColourB) VALUES
  (1, 1, 'Clay', 0.2, 2, 'B', 1, 10.0, 150, 110, 80), (2, 2, 'Sandy clay', 0.3, 1, 'A', 1, 10.0, 170, 130, 90), (3, 3, 'Silt', 0.4, 3, 'C', 1, 10.0, 190, 180, 140);
INSERT INTO CharactCohesive (RowID, SoilID, StateID, WetDensity, Moisture) VALUES
  (1, 1, 1, 21500, 18), (2, 1, 2, 21000, 22), (3, 1, 3, 20500, 26), (4, 1, 4, 19500, 32), (5, 2, 1, 22000, 12), (6, 2, 2, 21500, 16), (7, 2, 3, 21000, 20), (8, 2, 4, 20000, 25), (9, 3, 1, 21000, 16), (10, 3, 2, 20500, 20), (11, 3, 3, 20000, 24), (12, 3, 4, 19000, 30);
INSERT INTO NonCohesiveProperty (RowID, "Group", ConsolidationIndex, Poisson, ShearAngleCurveCoefA, ShearAngleCurveCoefB, SoilSolidDensity) VALUES
  (1, 'Group I', 0.9, 0.2, 10, 31, 26500), (2, 'Group II', 0.8, 0.25, 8, 28, 26500), (3, 'Group IV', 0.8, 0.3, 6, 26, 26700);
INSERT INTO NonCohesiveSoil (SoilID, SoilSymbol, "Group", Type, Consolidation, PileEndCapacity100, PileEndCapacity067, PileEndCapacity033, PileEndCapacity020,
  PileSurfCapacity100, PileSurfCapacity067, PileSurfCapacity033, PileSurfCapacity020) VALUES
  (1, 'Z', 'Group I', 'Gravel', '', 7500000, 5800000, 4150000, 3000000, 165000, 110000, 74000, 55000),
  (2, 'Ps', 'Group I', 'Coarse sand', '', 6800000, 5000000, 3300000, 2500000, 132000, 95000, 62000, 47000),
  (3, 'Pd', 'Group II', 'Fine sand', '', 4500000, 3600000, 2700000, 2000000, 100000, 74000, 47000, 31000),
  (4, 'Ppi', 'Group IV', 'Silty sand', '', 3000000, 2400000, 1800000, 1300000, 74000, 50000, 31000, 22000);
INSERT INTO UserNonCohesiveSoil (RowID, NonCohSoilID, Name, ID, MoistureID, Active, CriticalDepth, ColourR, ColourG, ColourB) VALUES
  (1, 1, 'Gravel', 0.7, 1, 1, 10.0, 200, 170, 110), (2, 2, 'Coarse sand', 0.6, 2, 1, 10.0, 230, 200, 120),
  (3, 3, 'Fine sand', 0.5, 2, 1, 10.0, 240, 220, 150), (4, 4, 'Silty sand', 0.4, 3, 1, 10.0, 210, 200, 160);
INSERT INTO CharactNonCohesive (RowID, "Group", StateID, MoistureID, WetDensity, Moisture) VALUES
  (1, 'Group I', 5, 1, 19900, 5), (2, 'Group I', 5, 2, 20900, 14), (3, 'Group I', 5, 3, 21900, 22), (4, 'Group I', 6, 1, 19600, 5), (5, 'Group I', 6, 2, 20600, 14), (6, 'Group I', 6, 3, 21600, 22),
  (7, 'Group I', 7, 1, 19300, 5), (8, 'Group I', 7, 2, 20300, 14), (9, 'Group I', 7, 3, 21300, 22), (10, 'Group I', 8, 1, 19000, 5), (11, 'Group I', 8, 2, 20000, 14), (12, 'Group I', 8, 3, 21000, 22),
  (13, 'Group II', 5, 1, 19400, 5), (14, 'Group II', 5, 2, 20400, 14), (15, 'Group II', 5, 3, 21400, 22), (16, 'Group II', 6, 1, 19100, 5), (17, 'Group II', 6, 2, 20100, 14), (18, 'Group II', 6, 3, 21100, 22),
  (19, 'Group II', 7, 1, 18800, 5), (20, 'Group II', 7, 2, 19800, 14), (21, 'Group II', 7, 3, 20800, 22), (22, 'Group II', 8, 1, 18500, 5), (23, 'Group II', 8, 2, 19500, 14), (24, 'Group II', 8, 3, 20500, 22),
  (25, 'Group IV', 5, 1, 18900, 5), (26, 'Group IV', 5, 2, 19900, 14), (27, 'Group IV', 5, 3, 20900, 22), (28, 'Group IV', 6, 1, 18600, 5), (29, 'Group IV', 6, 2, 19600, 14), (30, 'Group IV', 6, 3, 20600, 22),
  (31, 'Group IV', 7, 1, 18300, 5), (32, 'Group IV', 7, 2, 19300, 14), (33, 'Group IV', 7, 3, 20300, 22), (34, 'Group IV', 8, 1, 18000, 5), (35, 'Group IV', 8, 2, 19000, 14), (36, 'Group IV', 8, 3, 20000, 22);
INSERT INTO SpecialSoil (SoilID, Name, Type, SoilSymbol, SoilState, ConsolidationType, GeoMethodType, IL_S_ID, CohesiveSoil, Active, SoilSolidDensity, WetDensity, Moisture, Poisson, ConsolidometerModulus, InitialConsolidometerModulus, ConsolidationIndex, Young, InitialYoung, ShearAngle, Cohesion, PileEndCapacity, PileSurfCapacity, CriticalDepth, ColourR, ColourG, ColourB) VALUES
  (1, 'Peat', 'Organic soil', 'T', '4', 'D', 'A', 0.6, 1, 1, 15000, 11000, 200, 0.4, 500000, 400000, 0.6, 350000, 300000, 5, 5000, 0, 0, 0, 80, 60, 40);
INSERT INTO UserSoil (UserSoilID, Name, Type, SoilSymbol, SoilState, ConsolidationType, GeoMethodType, IL_S_ID, CohesiveSoil, Active, SoilSolidDensity, WetDensity, Moisture, Poisson, ConsolidometerModulus, InitialConsolidometerModulus, ConsolidationIndex, Young, InitialYoung, ShearAngle, Cohesion, PileEndCapacity, PileSurfCapacity, CriticalDepth, ColourR, ColourG, ColourB) VALUES
  (1, 'Made ground', 'User soil', 'Nn', '3', 'C', 'A', 0.35, 1, 1, 26500, 19500, 20, 0.3, 12000000, 10000000, 0.8, 9000000, 8000000, 15, 20000, 1500000, 30000, 10.0, 160, 150, 140);
INSERT INTO UserSoil033 (UserSoilID, Name, Type, SoilSymbol, SoilState, ConsolidationType, GeoMethodType, IL_S_ID, CohesiveSoil, Active, SoilSolidDensity, WetDensity, Moisture, Poisson, ConsolidometerModulus, InitialConsolidometerModulus, ConsolidationIndex, Young, InitialYoung, ShearAngle, Cohesion, PileEndCapacity, PileSurfCapacity, CriticalDepth, ColourR, ColourG, ColourB) VALUES
  (1, 'Remblai', 'User soil', 'Nn', '3', 'C', 'A', 0.35, 1, 1, 26500, 19500, 20, 0.3, 12000000, 10000000, 0.8, 9000000, 8000000, 15, 20000, 1500000, 30000, 10.0, 160, 150, 140);
INSERT INTO UserSoil044 (UserSoilID, Name, Type, SoilSymbol, SoilState, ConsolidationType, GeoMethodType, IL_S_ID, CohesiveSoil, Active, SoilSolidDensity, WetDensity, Moisture, Poisson, ConsolidometerModulus, InitialConsolidometerModulus, ConsolidationIndex, Young, InitialYoung, ShearAngle, Cohesion, PileEndCapacity, PileSurfCapacity, CriticalDepth, ColourR, ColourG, ColourB) VALUES
  (1, 'Made ground', 'User soil', 'Nn', '3', 'C', 'A', 0.35, 1, 1, 26500, 19500, 20, 0.3, 12000000, 10000000, 0.8, 9000000, 8000000, 15, 20000, 1500000, 30000, 10.0, 160, 150, 140);
INSERT INTO GlobalSoilID (RowID, CohesiveSoilID, NonCohesiveSoilID, SpecialSoilID) VALUES
  (1, 1, 0, 0), (2, 2, 0, 0), (3, 3, 0, 0), (4, 0, 1, 0), (5, 0, 2, 0), (6, 0, 3, 0), (7, 0, 4, 0), (8, 0, 0, 1);
