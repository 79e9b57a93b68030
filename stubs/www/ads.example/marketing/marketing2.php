2$Watch the trailer$http://www.youtube.com/watch?v=SAMPLEVIDEO$ads.example/marketing/tv.png
