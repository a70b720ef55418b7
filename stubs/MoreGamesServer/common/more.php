{"moreGames":[["Swiperoo","com.ralvetro.swiperoo","swiperoo","https://play.google.com/store/apps/details?id=com.ralvetro.swiperoo"],
["Hoppity","com.example.hoppity","hoppity","https://play.google.com/store/apps/details?id=com.example.hoppity"],
["Stackle","com.example.stackle","stackle","https://play.google.com/store/apps/details?id=com.example.stackle"],
["Dotflip","com.example.dotflip","dotflip","https://play.google.com/store/apps/details?id=com.example.dotflip"],
["Tiltrun","com.example.tiltrun","tiltrun","https://play.google.com/store/apps/details?id=com.example.tiltrun"]]}
