-- Sample channels of a TV Server, for trying the TV Server variant (start.sh with TVSERVER=1).
DELETE FROM Channel;
INSERT INTO Channel (displayName, isTv, sortOrder) VALUES
  ('France 2', 1, 2), ('TF1 HD', 1, 1), ('France Inter', 0, 3), ('Arte', 1, 4);
