playerCount = HivePlayerDataList.Count
firstPlayer = HivePlayerDataList[0].pFirstName
