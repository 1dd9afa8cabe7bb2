-- Schema and seed rows of the search database, in SQL that both SQL Server and SQLite take.
-- mobile and mv as the pages read them; the knowledge trees (with the user who owns them) and
-- their nodes, a serial of four characters a level; the index of documents and products
-- (fileType 3, dataid = mobile.dataID); and the node that each indexed item is filed under.
-- The Chinese text wants a database of a Chinese collation (Chinese_PRC_CI_AS) on SQL Server.
CREATE TABLE mobile (dataID int PRIMARY KEY, brand nvarchar(50), code nvarchar(50), img nvarchar(200),
	netType nvarchar(50), zpcz nvarchar(50), zpsws nvarchar(50), mp3ls nvarchar(50));
CREATE TABLE mv (mobileId int, embedHTML nvarchar(1000));
CREATE TABLE KnowTree (treeName nvarchar(50) PRIMARY KEY, userName nvarchar(50));
CREATE TABLE KnowNode (treeName nvarchar(50), serial nvarchar(64), nodeName nvarchar(50));
CREATE TABLE fileIndex (fileId int PRIMARY KEY, dataid int, fileTitle nvarchar(200), fileType int,
	fileUrl nvarchar(400), fileAbstract nvarchar(1000), fileDate nvarchar(20), keywords nvarchar(400));
CREATE TABLE nodeItem (fileId int, treeName nvarchar(50), serial nvarchar(64));

INSERT INTO mobile VALUES
	(1, '诺基亚', 'N70', 'images/blank.gif', 'GSM', 'TFT', '26万色', '64和弦<MIDI>'),
	(2, '诺基亚', 'N73', 'images/blank.gif', 'GSM', 'TFT', '26万色', 'MP3'),
	(3, '诺基亚', '6230i', 'images/blank.gif', 'GSM', 'TFT', '6.5万色', '48和弦'),
	(4, '摩托罗拉', 'V3', 'images/blank.gif', 'GSM', 'TFT', '26万色', '40和弦'),
	(5, '摩托罗拉', 'E680', 'images/blank.gif', 'GSM', 'TFT', '6.5万色', 'MP3'),
	(6, '三星', 'D908', 'images/blank.gif', 'GSM', 'TFT', '26万色', 'MP3');
INSERT INTO mv VALUES
	(1, '<embed src="n70.swf" width="320" height="240"></embed>'),
	(4, '<embed src="v3.swf" width="320" height="240"></embed>');

INSERT INTO KnowTree VALUES ('品牌', 'admin'), ('功能', 'admin'), ('资讯', 'admin'), ('旧库', 'guest');
INSERT INTO KnowNode VALUES
	('品牌', '0001', '诺基亚'), ('品牌', '00010001', 'N系列'), ('品牌', '000100010001', 'N70'), ('品牌', '00010002', '6000系列'),
	('品牌', '0002', '摩托罗拉'), ('品牌', '00020001', 'V系列'), ('品牌', '000200010001', 'V3'),
	('功能', '0001', '拍照'), ('功能', '00010001', '百万像素'), ('功能', '000100010001', '自动对焦'),
	('功能', '0002', '音乐'), ('功能', '00020001', 'MP3'), ('功能', '000200010001', '和弦铃声'),
	('资讯', '0001', '新闻'), ('资讯', '00010001', '新品'), ('资讯', '000100010001', '上市'),
	('资讯', '0002', '评测'), ('资讯', '00020001', '导购'), ('资讯', '000200010001', '拍照手机'),
	('旧库', '0001', '旧闻');

INSERT INTO fileIndex VALUES
	(1, 1, '诺基亚 N70', 3, '', '', '2006-03-01', '手机 诺基亚 拍照 视频'),
	(2, 2, '诺基亚 N73', 3, '', '', '2006-09-01', '手机 诺基亚 拍照'),
	(3, 3, '诺基亚 6230i', 3, '', '', '2005-11-01', '手机 诺基亚 音乐'),
	(4, 4, '摩托罗拉 V3', 3, '', '', '2005-01-01', '手机 摩托罗拉 视频'),
	(5, 5, '摩托罗拉 E680', 3, '', '', '2005-06-01', '手机 摩托罗拉 音乐'),
	(6, 6, '三星 D908', 3, '', '', '2006-05-01', '手机 三星 音乐'),
	(90, 0, '诺基亚 N70 评测', 0, '/docs/n70.htm', '诺基亚 N70 的拍照与视频评测 <上篇>。', '2006-04-02', '评测'),
	(91, 0, '旧闻一则', 0, '/docs/old.htm', '不属于本用户的知识树。', '2004-01-01', '旧闻');
-- One hundred and twenty documents that all match the word 手机, for the page groups.
WITH d(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM d WHERE i < 11)
INSERT INTO fileIndex SELECT 101 + a.i * 10 + b.i, 0, CONCAT('手机资讯 第', a.i * 10 + b.i + 1, '篇'), (a.i * 10 + b.i) % 2,
	CONCAT('/docs/', a.i * 10 + b.i + 1, '.htm'), CONCAT('第', a.i * 10 + b.i + 1, '篇关于手机的资讯。'), '2007-05-20', '手机'
	FROM d a, d b WHERE b.i < 10;

INSERT INTO nodeItem VALUES
	(1, '品牌', '000100010001'), (1, '功能', '000100010001'), (2, '品牌', '00010001'), (2, '功能', '00010001'),
	(3, '品牌', '0001'), (3, '品牌', '00010002'), (3, '功能', '000200010001'), (4, '品牌', '000200010001'), (4, '功能', '0001'),
	(5, '品牌', '00020001'), (5, '功能', '00020001'), (6, '功能', '0002'),
	(90, '资讯', '0002'), (90, '品牌', '000100010001'), (91, '旧库', '0001');
INSERT INTO nodeItem SELECT fileId, '资讯', CASE fileId % 3 WHEN 0 THEN '0001' WHEN 1 THEN '00010001' ELSE '000100010001' END
	FROM fileIndex WHERE fileId > 100;
