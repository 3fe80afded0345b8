Set-Content -Path ([IO.Path]::Combine([IO.Path]::GetTempPath(), 'front-runscript-attribute.txt')) -Value 'ran'
