param($Name)
"Hello, $Name"
