-- Sample data: four materials in two departments of two groups, and list 1 holding two of them
-- for document type 3. INSERT IGNORE leaves rows that are already there as they are.
INSERT IGNORE INTO materialgroup VALUES (1, 'ของสด'), (2, 'เครื่องดื่ม');
INSERT IGNORE INTO materialdept VALUES (1, 1, 'เนื้อสัตว์'), (2, 2, 'น้ำอัดลม');
INSERT IGNORE INTO materials VALUES
  (1, 1, 'M001', 'หมูสับ'), (2, 1, 'M002', 'ไก่สด'),
  (3, 2, 'D001', 'โคล่า'), (4, 2, 'D002', 'โซดา');
INSERT IGNORE INTO materialdocumenttypeselectsettinggroup VALUES (1, 'วัตถุดิบสำหรับใบเบิกจ่าย', 'รายการตัวอย่าง');
INSERT IGNORE INTO materialdocumenttypeselectsetting VALUES (1, 1, 3), (1, 3, 3);
